/*
 * Reads min:max:conditions into a TEAM_S_R team condition made of an integer range and a group of
 * single conditions. Only the first two colons are cut here, so the condition text after them may
 * hold colons of its own.
 */
using System;
using UnityEngine;

public class WCGTeamConditionTeamSCRange : _AWCGBasicTeamCondition
{
    #region 成员
    private WCGSingleConditionGroupObj _m_singleConditionGroupObj;
    private WCGIntRange _m_intRange;
    #endregion

    #region 构造
    public WCGTeamConditionTeamSCRange()
    {
    }
    #endregion

    #region 公共方法
    public WCGSingleConditionGroupObj ConditionGroupObj
    {
        get { return _m_singleConditionGroupObj; }
    }

    public WCGIntRange Range
    {
        get { return _m_intRange;}
    }
    #endregion

    #region 实现接口
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_S_R; }
    }
    public static WCGTeamConditionTeamSCRange readCond(string _str)
    {
        WCGTeamConditionTeamSCRange t_group = new WCGTeamConditionTeamSCRange();

        try
        {
            //  最小值
            int t_iIndex = _str.IndexOf(':');
            // For "0:3:x" min is "0" and the rest is "3:x". A missing colon makes IndexOf return
            // -1 and Substring throw, which ends in null.
            string t_sMinValue = _str.Substring(0, t_iIndex); _str = _str.Substring(t_iIndex + 1);

            //  最大值
            t_iIndex = _str.IndexOf(':');
            string t_sMaxValue = _str.Substring(0, t_iIndex); _str = _str.Substring(t_iIndex + 1);

            // 条件类型
            t_group._m_singleConditionGroupObj = WCGSingleConditionGroupObj.readConditionGroupList(_str, "TEAM_S_R");

            //  值域范围模式
            t_group._m_intRange = new WCGIntRange(t_sMinValue, t_sMaxValue);

            return t_group;
        }
        catch (System.Exception)
        {
            // _str has been shortened by then, so the log shows only the unread remainder.
            Debug.LogError("条件配置错误 - TEAM_S_R example: TEAM_S_R:min:max:condition Error Str: " + _str);
            return null;
        }
    }

    #endregion
}
