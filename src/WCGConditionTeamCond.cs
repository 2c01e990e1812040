using System;
using UnityEngine;

/// <summary>
/// 所属队伍满足队伍条件. Text: team conditions.
/// </summary>
public class WCGConditionTeamCond : _AWCGBasicSingleCondition
{
    private WCGTeamConditionGroupObj _m_cTeamConidtionGroupObj;

    public WCGConditionTeamCond()
    {
    }

    public WCGTeamConditionGroupObj TeamConidtionGroupObj
    {
        get { return _m_cTeamConidtionGroupObj; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.TEAM_COND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionTeamCond readCond(string _str)
    {
        WCGConditionTeamCond t_info = new WCGConditionTeamCond();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - TEAM_COND example: enum:TeamConidtionGroupObj Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_cTeamConidtionGroupObj = WCGTeamConditionGroupObj.readConditionGroupList(t_strArr[0], "条件配置错误 - TEAM_COND: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - TEAM_COND example: enum:TeamConidtionGroupObj Error Str: " + _str);
            return null;
        }
    }
}
