using System;
using UnityEngine;

/// <summary>
/// 处于控制状态之一. Text: state$state.
/// </summary>
public class WCGConditionControlState : _AWCGBasicSingleCondition
{
    private long _m_lControlStates;

    public WCGConditionControlState()
    {
    }

    public long ControlStates
    {
        get { return _m_lControlStates; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.CTL_STAT; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionControlState readCond(string _str)
    {
        WCGConditionControlState t_info = new WCGConditionControlState();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - CTL_STAT example: enum:ControlStates Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lControlStates = WCGResCommon.readControlType(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - CTL_STAT example: enum:ControlStates Error Str: " + _str);
            return null;
        }
    }
}
