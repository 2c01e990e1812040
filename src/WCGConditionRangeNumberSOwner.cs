using System;
using UnityEngine;

/// <summary>
/// 所属者范围内满足单体条件的单位数量 in a count range. Text: range:relation:min:max:conditions, -1 for an open bound.
/// </summary>
public class WCGConditionRangeNumberSOwner : _AWCGBasicSingleCondition
{
    private int _m_iRange;
    private int _m_iRelationType;
    private WCGIntRange _m_rCountRange;
    private WCGSingleConditionGroupObj _m_cConditionList;

    public WCGConditionRangeNumberSOwner()
    {
    }

    public int Range
    {
        get { return _m_iRange; }
    }

    public int RelationType
    {
        get { return _m_iRelationType; }
    }

    public WCGIntRange CountRange
    {
        get { return _m_rCountRange; }
    }

    public WCGSingleConditionGroupObj ConditionList
    {
        get { return _m_cConditionList; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.RNG_NUM_S_O_COND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionRangeNumberSOwner readCond(string _str)
    {
        WCGConditionRangeNumberSOwner t_info = new WCGConditionRangeNumberSOwner();
        string[] t_strArr = _str.Split(new char[] { ':' }, 5);
        if (t_strArr.Length < 5)
        {
            Debug.LogError("条件配置错误 - RNG_NUM_S_O_COND example: enum:Range:RelationType:min:max:ConditionList Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iRange = int.Parse(t_strArr[0]);
            t_info._m_iRelationType = WCGResCommon.readRelationBitValue(t_strArr[1]);
            t_info._m_rCountRange = new WCGIntRange(t_strArr[2], t_strArr[3]);
            t_info._m_cConditionList = WCGSingleConditionGroupObj.readConditionGroupList(t_strArr[4], "条件配置错误 - RNG_NUM_S_O_COND: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - RNG_NUM_S_O_COND example: enum:Range:RelationType:min:max:ConditionList Error Str: " + _str);
            return null;
        }
    }
}
