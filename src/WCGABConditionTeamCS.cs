using System;
using UnityEngine;

/// <summary>
/// AB所属队伍满足队伍条件. Text: team conditions.
/// </summary>
public class WCGABConditionTeamCS : _AWCGBasicABCondition
{
    private WCGTeamConditionGroupObj _m_cConditionGroupObj;

    public WCGABConditionTeamCS()
    {
    }

    public WCGTeamConditionGroupObj ConditionGroupObj
    {
        get { return _m_cConditionGroupObj; }
    }

    public override EWCGABConditionType conditionType
    {
        get { return EWCGABConditionType.TEAM_C_S; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGABConditionTeamCS readCond(string _str)
    {
        WCGABConditionTeamCS t_info = new WCGABConditionTeamCS();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("AB条件配置错误 - TEAM_C_S example: enum:ConditionGroupObj Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_cConditionGroupObj = WCGTeamConditionGroupObj.readConditionGroupList(t_strArr[0], "AB条件配置错误 - TEAM_C_S: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("AB条件配置错误 - TEAM_C_S example: enum:ConditionGroupObj Error Str: " + _str);
            return null;
        }
    }
}
