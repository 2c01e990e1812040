using System;
using UnityEngine;

/// <summary>
/// 自身某buf层数在高级公式算出的范围内. Text: buffIdFormula:minFormula:maxFormula.
/// </summary>
public class WCGConditionBuffStackSenior : _AWCGBasicSingleCondition
{
    private WCGVariableGroupObj _m_sBuffID;
    private WCGVariableGroupObj _m_sMin;
    private WCGVariableGroupObj _m_sMax;

    public WCGConditionBuffStackSenior()
    {
    }

    public WCGVariableGroupObj BuffID
    {
        get { return _m_sBuffID; }
    }

    public WCGVariableGroupObj min
    {
        get { return _m_sMin; }
    }

    public WCGVariableGroupObj max
    {
        get { return _m_sMax; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.BUF_STK_S; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionBuffStackSenior readCond(string _str)
    {
        WCGConditionBuffStackSenior t_info = new WCGConditionBuffStackSenior();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - BUF_STK_S example: enum:BuffID:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_sBuffID = WCGVariableGroupObj.readVariableGroup(t_strArr[0], "条件配置错误 - BUF_STK_S: ");
            t_info._m_sMin = WCGVariableGroupObj.readVariableGroup(t_strArr[1], "条件配置错误 - BUF_STK_S: ");
            t_info._m_sMax = WCGVariableGroupObj.readVariableGroup(t_strArr[2], "条件配置错误 - BUF_STK_S: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - BUF_STK_S example: enum:BuffID:min:max Error Str: " + _str);
            return null;
        }
    }

    /// <summary>
    /// Both bounds inclusive, -1 for an open bound.
    /// </summary>
    public static bool inRange(long _value, long _min, long _max)
    {
        return WCGIntRange.inRange(_value, _min, _max);
    }
}
