/*
 * Reads a condition on the summed layers of a buf group: a group id, an optional min/max pair and
 * the condition type handed in by the caller. conditionType reports that type, so BUF_T_STK and
 * BUF_T_MAX share this parse.
 */
using System;
using UnityEngine;

/// <summary>
/// 自身某组buf的总层数: BUF_T_STK asks for the layer count in RangeStack, BUF_T_MAX reads the same text and
/// its dealer compares with the buf's own maximum. Text: groupId(:min:max).
/// </summary>
public class WCGConditionBuffTypeStack : _AWCGBasicSingleCondition
{
    /// <summary>
    /// Default for an instance built by the constructor; readCond always replaces it with _type.
    /// </summary>
    private EWCGSingleConditionType _m_eConditionType = EWCGSingleConditionType.BUF_T_STK;
    private long _m_lTypeID;
    private WCGIntRange _m_rRangeStack = new WCGIntRange(-1, -1);

    public WCGConditionBuffTypeStack()
    {
    }

    public long TypeID
    {
        get { return _m_lTypeID; }
    }

    public WCGIntRange RangeStack
    {
        get { return _m_rRangeStack; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return _m_eConditionType; }
    }

    public static WCGConditionBuffTypeStack readCond(string _str, EWCGSingleConditionType _type)
    {
        WCGConditionBuffTypeStack t_info = new WCGConditionBuffTypeStack();
        t_info._m_eConditionType = _type;
        string[] t_strArr = _str.Split(':');
        try
        {
            // An empty or non-numeric group id makes long.Parse throw, and the catch logs it with
            // _type and returns null. With only two fields, as in "5:3", the range stays (-1, -1).
            t_info._m_lTypeID = long.Parse(t_strArr[0]);
            if (t_strArr.Length > 2)
            {
                t_info._m_rRangeStack = new WCGIntRange(t_strArr[1], t_strArr[2]);
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - " + _type + " example: enum:groupId(:min:max) Error Str: " + _str);
            return null;
        }
    }
}
