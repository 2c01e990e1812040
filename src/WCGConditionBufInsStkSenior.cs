/*
 * Same layout as the fixed BUF_INS_STK condition, but the buff id and both bounds are
 * WCGVariableGroupObj formulas, so their numbers are known only once a caller evaluates them.
 * readCond builds the five fields from text, and inRange gives callers the same range test the
 * fixed-value conditions use for the evaluated numbers.
 */
using System;
using UnityEngine;

/// <summary>
/// 一方身上由另一方施加的buf层数在高级公式算出的范围内. Text: buf_target:ins_target:buffIdFormula:minFormula:maxFormula.
/// </summary>
public class WCGConditionBufInsStkSenior : _AWCGBasicBothCondition
{
    private EWCGEffectTargetType _m_eBufActorType;
    private EWCGEffectTargetType _m_eInsType;
    private WCGVariableGroupObj _m_sBuffID;
    private WCGVariableGroupObj _m_sMin;
    private WCGVariableGroupObj _m_sMax;

    public WCGConditionBufInsStkSenior()
    {
    }

    public EWCGEffectTargetType bufActorType
    {
        get { return _m_eBufActorType; }
    }

    public EWCGEffectTargetType insType
    {
        get { return _m_eInsType; }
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

    public override EWCGBothConditionType conditionType
    {
        get { return EWCGBothConditionType.BUF_INS_STK_S; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionBufInsStkSenior readCond(string _str)
    {
        WCGConditionBufInsStkSenior t_info = new WCGConditionBufInsStkSenior();
        // Only the first four ':' split fields, so the max formula may contain ':', but a ':'
        // inside the buff id or min formula would shift every later field.
        string[] t_strArr = _str.Split(new char[] { ':' }, 5);
        // Fewer than five fields is rejected before any formula is read.
        if (t_strArr.Length < 5)
        {
            Debug.LogError("条件配置错误 - BUF_INS_STK_S example: enum:bufActorType:insType:BuffID:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eBufActorType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_eInsType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[1], true);
            // Each formula reader gets the condition's header for its own messages. Only an
            // exception reaches the catch below, and whatever it returns, null included, is stored
            // as is.
            t_info._m_sBuffID = WCGVariableGroupObj.readVariableGroup(t_strArr[2], "条件配置错误 - BUF_INS_STK_S: ");
            t_info._m_sMin = WCGVariableGroupObj.readVariableGroup(t_strArr[3], "条件配置错误 - BUF_INS_STK_S: ");
            t_info._m_sMax = WCGVariableGroupObj.readVariableGroup(t_strArr[4], "条件配置错误 - BUF_INS_STK_S: ");
            return t_info;
        }
        catch (Exception)
        {
            // Same message as the field-count error, so the log does not tell which field failed.
            Debug.LogError("条件配置错误 - BUF_INS_STK_S example: enum:bufActorType:insType:BuffID:min:max Error Str: " + _str);
            return null;
        }
    }

    /// <summary>
    /// Both bounds inclusive, -1 for an open bound.
    /// </summary>
    public static bool inRange(long _value, long _min, long _max)
    {
        // Delegating to WCGIntRange.inRange keeps this check on the same rule as the fixed-range
        // conditions.
        return WCGIntRange.inRange(_value, _min, _max);
    }
}
