/*
 * Holds one both-sides condition read from config text: two side selectors, a property to compare,
 * and the comparison result that must hold between the two sides' values of that property. Every
 * field is an enum name parsed ignoring case, and readCond is the only place they are set. Other
 * code reads the four values through the getters and recognises the condition by P_COMP.
 */
using System;
using UnityEngine;

/// <summary>
/// 双方属性比较. Text: target_a:target_b:property:compare_result.
/// </summary>
public class WCGConditionProCompare : _AWCGBasicBothCondition
{
    /// <summary>
    /// First side of the comparison, the first field in the text.
    /// </summary>
    private EWCGEffectTargetType _m_eCompareType;
    /// <summary>
    /// Second side, the second field.
    /// </summary>
    private EWCGEffectTargetType _m_eCompareTargetType;
    /// <summary>
    /// Property looked up on both sides, the third field.
    /// </summary>
    private EWCGPropertyType _m_ePropertyType;
    /// <summary>
    /// Expected outcome of comparing the first side's value to the second's, the fourth field.
    /// </summary>
    private EWCGCompareResult _m_eCompareResult;

    public WCGConditionProCompare()
    {
    }

    public EWCGEffectTargetType CompareType
    {
        get { return _m_eCompareType; }
    }

    public EWCGEffectTargetType CompareTargetType
    {
        get { return _m_eCompareTargetType; }
    }

    public EWCGPropertyType PropertyType
    {
        get { return _m_ePropertyType; }
    }

    public EWCGCompareResult CompareResult
    {
        get { return _m_eCompareResult; }
    }

    public override EWCGBothConditionType conditionType
    {
        get { return EWCGBothConditionType.P_COMP; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionProCompare readCond(string _str)
    {
        WCGConditionProCompare t_info = new WCGConditionProCompare();
        // A limit of 4 leaves extra ':' in the last field; "A:B:P:R:x" yields "R:x", which
        // Enum.Parse rejects, so the result is null.
        string[] t_strArr = _str.Split(new char[] { ':' }, 4);
        // Three or fewer fields is rejected before any enum is parsed.
        if (t_strArr.Length < 4)
        {
            Debug.LogError("条件配置错误 - P_COMP example: enum:CompareType:CompareTargetType:PropertyType:CompareResult Error Str: " + _str);
            return null;
        }

        try
        {
            // Each Enum.Parse ignores case and also accepts an integer string; an unknown name
            // throws into the catch.
            t_info._m_eCompareType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_eCompareTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[1], true);
            t_info._m_ePropertyType = (EWCGPropertyType)Enum.Parse(typeof(EWCGPropertyType), t_strArr[2], true);
            t_info._m_eCompareResult = (EWCGCompareResult)Enum.Parse(typeof(EWCGCompareResult), t_strArr[3], true);
            return t_info;
        }
        catch (Exception)
        {
            // Same message as the field-count check, so the log does not say which of the four
            // fields failed.
            Debug.LogError("条件配置错误 - P_COMP example: enum:CompareType:CompareTargetType:PropertyType:CompareResult Error Str: " + _str);
            return null;
        }
    }
}
