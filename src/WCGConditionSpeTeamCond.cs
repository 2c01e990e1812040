using System;
using UnityEngine;

/// <summary>
/// 指定队伍满足队伍条件. Text: groupId:team conditions.
/// </summary>
public class WCGConditionSpeTeamCond : _AWCGBasicSingleCondition
{
    private int _m_iTeamGroupId;
    private WCGTeamConditionGroupObj _m_cTeamConidtionGroupObj;

    public WCGConditionSpeTeamCond()
    {
    }

    public int TeamGroupId
    {
        get { return _m_iTeamGroupId; }
    }

    public WCGTeamConditionGroupObj TeamConidtionGroupObj
    {
        get { return _m_cTeamConidtionGroupObj; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.SPE_TEAM_COND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSpeTeamCond readCond(string _str)
    {
        WCGConditionSpeTeamCond t_info = new WCGConditionSpeTeamCond();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("条件配置错误 - SPE_TEAM_COND example: enum:TeamGroupId:TeamConidtionGroupObj Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iTeamGroupId = int.Parse(t_strArr[0]);
            t_info._m_cTeamConidtionGroupObj = WCGTeamConditionGroupObj.readConditionGroupList(t_strArr[1], "条件配置错误 - SPE_TEAM_COND: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - SPE_TEAM_COND example: enum:TeamGroupId:TeamConidtionGroupObj Error Str: " + _str);
            return null;
        }
    }
}
