/*
 * Reads min:max:relation:conditions into an ALL_ACT_S_R team condition made of an integer range, a
 * relation bit value and a group of single conditions. The first three fields are cut off one
 * colon at a time, so the trailing condition text keeps any colons of its own.
 */
using System;
using UnityEngine;

public class WCGTeamConditionAllActorSCRange : _AWCGBasicTeamCondition
{
    #region 成员
    /// <summary>
    /// Holds the conditions parsed from everything after the third colon.
    /// </summary>
    private WCGSingleConditionGroupObj _m_singleConditionGroupObj;
    private int _m_iRelationValue;

    private WCGIntRange _m_intRange;

    #endregion

    #region 构造
    public WCGTeamConditionAllActorSCRange()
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
        get { return EWCGTeamConditionType.ALL_ACT_S_R; }
    }
    public static WCGTeamConditionAllActorSCRange readCond(string _str)
    {
        WCGTeamConditionAllActorSCRange t_group = new WCGTeamConditionAllActorSCRange();

        try
        {
            //  最小值
            int t_iIndex = _str.IndexOf(':');
            // For "1:5:r:a:b" this leaves min "1" and the rest "5:r:a:b". When no colon remains,
            // IndexOf gives -1, Substring throws, and the method returns null.
            string t_sMinValue = _str.Substring(0, t_iIndex); _str = _str.Substring(t_iIndex + 1);

            //  最大值
            t_iIndex = _str.IndexOf(':');
            string t_sMaxValue = _str.Substring(0, t_iIndex); _str = _str.Substring(t_iIndex + 1);

            //relation
            t_iIndex = _str.IndexOf(':');
            string t_sRelation = _str.Substring(0, t_iIndex); _str = _str.Substring(t_iIndex + 1);

            // 条件
            t_group._m_singleConditionGroupObj = WCGSingleConditionGroupObj.readConditionGroupList(_str, "teamAllACTSR");

            // The relation text is handed whole to the shared reader, and whatever bit value it
            // returns is stored unchanged.
            t_group._m_iRelationValue = WCGResCommon.readRelationBitValue(t_sRelation);

            //  值域范围模式
            t_group._m_intRange = new WCGIntRange(t_sMinValue, t_sMaxValue);

            return t_group;
        }
        catch (System.Exception)
        {
            // _str is shortened as each field is taken, so the logged text is only the part not
            // yet consumed.
            Debug.LogError("条件配置错误 - ALL_ACT_S_R example: ALL_ACT_S_R:min:max:relation:condition Error Str: " + _str);
            return null;
        }
    }

    #endregion
}
