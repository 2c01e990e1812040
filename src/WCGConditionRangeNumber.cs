using System;
using UnityEngine;

/// <summary>
/// 范围内满足双方条件的单位数量 in a count range. Text: range:relation:min:max:conditions, -1 for an open bound.
/// </summary>
public class WCGConditionRangeNumber : _AWCGBasicSingleCondition
{
    private int _m_iRange;
    private int _m_iRelationType;
    private WCGIntRange _m_rCountRange;
    private WCGBothConditionGroupObj _m_cCondtionList;

    public WCGConditionRangeNumber()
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

    public WCGBothConditionGroupObj CondtionList
    {
        get { return _m_cCondtionList; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.RNG_NUM_D_COND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionRangeNumber readCond(string _str)
    {
        WCGConditionRangeNumber t_info = new WCGConditionRangeNumber();
        string[] t_strArr = _str.Split(new char[] { ':' }, 5);
        if (t_strArr.Length < 5)
        {
            Debug.LogError("条件配置错误 - RNG_NUM_D_COND example: enum:Range:RelationType:min:max:CondtionList Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iRange = int.Parse(t_strArr[0]);
            t_info._m_iRelationType = WCGResCommon.readRelationBitValue(t_strArr[1]);
            t_info._m_rCountRange = new WCGIntRange(t_strArr[2], t_strArr[3]);
            t_info._m_cCondtionList = WCGBothConditionGroupObj.readConditionGroupList(t_strArr[4], "条件配置错误 - RNG_NUM_D_COND: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - RNG_NUM_D_COND example: enum:Range:RelationType:min:max:CondtionList Error Str: " + _str);
            return null;
        }
    }
}
