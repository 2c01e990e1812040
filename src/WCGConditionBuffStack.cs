/*
 * Parses a condition that names one buf by id and an optional layer range. It keeps the condition
 * type it was read for, so one class serves both types in the class comment; readCond sets the
 * fields once and the getters only read them.
 */
using System;
using UnityEngine;

/// <summary>
/// 自身某buf层数: BUF_STK asks for the layer count in RangeStack, BUF_MAX reads the same text and
/// its dealer compares with the buf's own maximum. Text: buffId(:min:max).
/// </summary>
public class WCGConditionBuffStack : _AWCGBasicSingleCondition
{
    /// <summary>
    /// Set by readCond to the caller's type; stays BUF_STK only for an instance made by the
    /// constructor alone.
    /// </summary>
    private EWCGSingleConditionType _m_eConditionType = EWCGSingleConditionType.BUF_STK;
    private long _m_lBuffID;
    private WCGIntRange _m_rRangeStack = new WCGIntRange(-1, -1);

    public WCGConditionBuffStack()
    {
    }

    public long BuffID
    {
        get { return _m_lBuffID; }
    }

    public WCGIntRange RangeStack
    {
        get { return _m_rRangeStack; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return _m_eConditionType; }
    }

    public static WCGConditionBuffStack readCond(string _str, EWCGSingleConditionType _type)
    {
        WCGConditionBuffStack t_info = new WCGConditionBuffStack();
        t_info._m_eConditionType = _type;
        // Split without a limit: "12:1" keeps the default range, and fields after the third are
        // ignored.
        string[] t_strArr = _str.Split(':');
        try
        {
            t_info._m_lBuffID = long.Parse(t_strArr[0]);
            if (t_strArr.Length > 2)
            {
                t_info._m_rRangeStack = new WCGIntRange(t_strArr[1], t_strArr[2]);
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - " + _type + " example: enum:buffId(:min:max) Error Str: " + _str);
            return null;
        }
    }
}
