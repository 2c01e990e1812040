using System;
using UnityEngine;

/// <summary>
/// 指定队伍满足队伍条件. Text: groupId:team conditions.
/// </summary>
public class WCGABConditionSpeTeamCS : _AWCGBasicABCondition
{
    private int _m_iTeamId;
    private WCGTeamConditionGroupObj _m_cConditionGroupObj;

    public WCGABConditionSpeTeamCS()
    {
    }

    public int TeamId
    {
        get { return _m_iTeamId; }
    }

    public WCGTeamConditionGroupObj ConditionGroupObj
    {
        get { return _m_cConditionGroupObj; }
    }

    public override EWCGABConditionType conditionType
    {
        get { return EWCGABConditionType.SPE_TEAM_C_S; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGABConditionSpeTeamCS readCond(string _str)
    {
        WCGABConditionSpeTeamCS t_info = new WCGABConditionSpeTeamCS();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("AB条件配置错误 - SPE_TEAM_C_S example: enum:TeamId:ConditionGroupObj Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iTeamId = int.Parse(t_strArr[0]);
            t_info._m_cConditionGroupObj = WCGTeamConditionGroupObj.readConditionGroupList(t_strArr[1], "AB条件配置错误 - SPE_TEAM_C_S: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("AB条件配置错误 - SPE_TEAM_C_S example: enum:TeamId:ConditionGroupObj Error Str: " + _str);
            return null;
        }
    }
}
