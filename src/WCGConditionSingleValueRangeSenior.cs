/*
 * Reads a condition that checks one of the unit's own values against bounds computed from two
 * variable-group formulas. readCond fills the value type and both bound formulas in that order,
 * and returns null if any step throws.
 */
using System;
using UnityEngine;

/// <summary>
/// 自身取值在高级公式算出的范围内. Text: value_type:minFormula:maxFormula.
/// </summary>
public class WCGConditionSingleValueRangeSenior : _AWCGBasicSingleCondition
{
    private EWCGValueType _m_eValueType;
    private WCGVariableGroupObj _m_sVariableMin;
    private WCGVariableGroupObj _m_sVariableMax;

    public WCGConditionSingleValueRangeSenior()
    {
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

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.V_RNG_S; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSingleValueRangeSenior readCond(string _str)
    {
        WCGConditionSingleValueRangeSenior t_info = new WCGConditionSingleValueRangeSenior();
        // Only the max formula may hold ':' itself: "V:m:x:y" gives "V", "m" and "x:y", while a
        // ':' inside the min formula shifts the fields and either breaks the parse or misreads the
        // bounds.
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - V_RNG_S example: enum:ValueType:variableMin:variableMax Error Str: " + _str);
            return null;
        }

        try
        {
            // The value type is parsed first, so a bad type name fails before either formula
            // reader runs.
            t_info._m_eValueType = (EWCGValueType)Enum.Parse(typeof(EWCGValueType), t_strArr[0], true);
            t_info._m_sVariableMin = WCGVariableGroupObj.readVariableGroup(t_strArr[1], "条件配置错误 - V_RNG_S: ");
            t_info._m_sVariableMax = WCGVariableGroupObj.readVariableGroup(t_strArr[2], "条件配置错误 - V_RNG_S: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - V_RNG_S example: enum:ValueType:variableMin:variableMax Error Str: " + _str);
            return null;
        }
    }
}
