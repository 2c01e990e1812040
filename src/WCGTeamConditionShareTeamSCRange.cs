/*
 * Reads min:max:relation:conditions into a SHARE_T_S_R team condition made of an integer range, a
 * relation bit value and a group of single conditions. Only the first three colons are consumed,
 * so the condition text after them may hold colons of its own.
 */
using System;
using UnityEngine;

public class WCGTeamConditionShareTeamSCRange : _AWCGBasicTeamCondition
{
    #region 成员
    private WCGSingleConditionGroupObj _m_singleConditionGroupObj;
    private int _m_iRelationValue;

    private WCGIntRange _m_intRange;

    #endregion

    #region 构造
    public WCGTeamConditionShareTeamSCRange()
    {
    }
    #endregion

    #region 公共方法
    public WCGSingleConditionGroupObj ConditionGroupObj
    {
        get { return _m_singleConditionGroupObj; }
    }

    public int relationValue
    {
        get { return _m_iRelationValue; }
    }

    public WCGIntRange Range
    {
        get { return _m_intRange;}
    }
    #endregion

    #region 实现接口
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.SHARE_T_S_R; }
    }
    public static WCGTeamConditionShareTeamSCRange readCond(string _str)
    {
        WCGTeamConditionShareTeamSCRange t_group = new WCGTeamConditionShareTeamSCRange();

        try
        {
            int t_iIndex = _str.IndexOf(':');
            // For "0:4:r:x" min becomes "0" and the rest "4:r:x". A missing colon makes IndexOf
            // return -1 and Substring throw, which ends in null.
            string t_sMinValue = _str.Substring(0, t_iIndex); _str = _str.Substring(t_iIndex + 1);

            t_iIndex = _str.IndexOf(':');
            string t_sMaxValue = _str.Substring(0, t_iIndex); _str = _str.Substring(t_iIndex + 1);

            //relation
            t_iIndex = _str.IndexOf(':');
            string t_sRelation = _str.Substring(0, t_iIndex); _str = _str.Substring(t_iIndex + 1);

            // Everything after the third colon, colons included, goes to the group reader with
            // "SHARE_T_S_R" as its label.
            t_group._m_singleConditionGroupObj = WCGSingleConditionGroupObj.readConditionGroupList(_str, "SHARE_T_S_R");

            t_group._m_iRelationValue = WCGResCommon.readRelationBitValue(t_sRelation);

            t_group._m_intRange = new WCGIntRange(t_sMinValue, t_sMaxValue);

            return t_group;
        }
        catch (System.Exception)
        {
            // By this point _str has been cut down, so the log shows only the unread remainder.
            Debug.LogError("条件配置错误 - SHARE_T_S_R example: SHARE_T_S_R:min:max:relation:condition Error Str: " + _str);
            return null;
        }
    }

    #endregion
}
