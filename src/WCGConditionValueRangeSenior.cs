/*
 * Reads a range condition from colon-separated text into a target type, a value type and two
 * formulas that bound the value, and exposes them read-only under the V_RNG_S condition type. Only
 * readCond fills the fields, so an instance made with the public constructor keeps default enums
 * and null formulas.
 */
using System;
using UnityEngine;

/// <summary>
/// 一方取值在高级公式算出的范围内. Text: target:value_type:minFormula:maxFormula.
/// </summary>
public class WCGConditionValueRangeSenior : _AWCGBasicBothCondition
{
    private EWCGEffectTargetType _m_eCompTargetType;
    private EWCGValueType _m_eValueType;
    private WCGVariableGroupObj _m_sVariableMin;
    private WCGVariableGroupObj _m_sVariableMax;

    public WCGConditionValueRangeSenior()
    {
    }

    public EWCGEffectTargetType compTargetType
    {
        get { return _m_eCompTargetType; }
    }

    public EWCGValueType ValueType
    {
        get { return _m_eValueType; }
    }

    public WCGVariableGroupObj variableMin
    {
        get { return _m_sVariableMin; }
    }

    public WCGVariableGroupObj variableMax
    {
        get { return _m_sVariableMax; }
    }

    public override EWCGBothConditionType conditionType
    {
        get { return EWCGBothConditionType.V_RNG_S; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionValueRangeSenior readCond(string _str)
    {
        WCGConditionValueRangeSenior t_info = new WCGConditionValueRangeSenior();
        // With a limit of 4, the text "a:b:c:d:e" splits so that "d:e" goes whole to the max
        // formula reader.
        string[] t_strArr = _str.Split(new char[] { ':' }, 4);
        // Three fields or fewer, such as "a:b:c", give no max formula, so the text is logged and
        // null is returned.
        if (t_strArr.Length < 4)
        {
            Debug.LogError("条件配置错误 - V_RNG_S example: enum:compTargetType:ValueType:variableMin:variableMax Error Str: " + _str);
            return null;
        }

        // An exception from any step below, such as an unknown enum name, is caught. The whole
        // read then gives null rather than a half-filled condition.
        try
        {
            // Enum names are matched without regard to case, because ignoreCase is true.
            t_info._m_eCompTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_eValueType = (EWCGValueType)Enum.Parse(typeof(EWCGValueType), t_strArr[1], true);
            t_info._m_sVariableMin = WCGVariableGroupObj.readVariableGroup(t_strArr[2], "条件配置错误 - V_RNG_S: ");
            t_info._m_sVariableMax = WCGVariableGroupObj.readVariableGroup(t_strArr[3], "条件配置错误 - V_RNG_S: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - V_RNG_S example: enum:compTargetType:ValueType:variableMin:variableMax Error Str: " + _str);
            return null;
        }
    }
}
