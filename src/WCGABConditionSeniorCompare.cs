/*
 * Holds an AB condition that compares the results of two AB formulas. readCond splits the
 * condition text at its first two ':' into the two formulas and a compare result, and the
 * read-only properties expose them.
 */
using System;
using UnityEngine;

/// <summary>
/// 两个AB公式结果的比较. Text: formulaA:formulaB:compare_result.
/// </summary>
public class WCGABConditionSeniorCompare : _AWCGBasicABCondition
{
    /// <summary>
    /// Left-hand formula, read from the first field.
    /// </summary>
    private WCGABVariableGroupObj _m_sCompareDealer;
    /// <summary>
    /// Right-hand formula, read from the second field.
    /// </summary>
    private WCGABVariableGroupObj _m_sCompareTargetDealer;
    /// <summary>
    /// How the two results must compare, read from the third field ignoring case.
    /// </summary>
    private EWCGCompareResult _m_eCompareResult;

    public WCGABConditionSeniorCompare()
    {
    }

    public WCGABVariableGroupObj CompareDealer
    {
        get { return _m_sCompareDealer; }
    }

    public WCGABVariableGroupObj CompareTargetDealer
    {
        get { return _m_sCompareTargetDealer; }
    }

    public EWCGCompareResult CompareResult
    {
        get { return _m_eCompareResult; }
    }

    public override EWCGABConditionType conditionType
    {
        get { return EWCGABConditionType.AB_S_COMP; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGABConditionSeniorCompare readCond(string _str)
    {
        WCGABConditionSeniorCompare t_info = new WCGABConditionSeniorCompare();
        // Example: "f1:f2:r" gives three fields; "f1:f2" gives two and is refused below. Because
        // only the last field keeps later colons, neither formula can contain ':'.
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("AB条件配置错误 - AB_S_COMP example: enum:CompareDealer:CompareTargetDealer:CompareResult Error Str: " + _str);
            return null;
        }

        // Any exception from the three reads lands in the catch below, so a partly filled t_info
        // is dropped and null is returned.
        try
        {
            t_info._m_sCompareDealer = WCGABVariableGroupObj.readVariableGroup(t_strArr[0], "AB条件配置错误 - AB_S_COMP: ");
            t_info._m_sCompareTargetDealer = WCGABVariableGroupObj.readVariableGroup(t_strArr[1], "AB条件配置错误 - AB_S_COMP: ");
            // Enum.Parse throws on an unknown name, but a numeric text is taken as that number
            // even when no member has it.
            t_info._m_eCompareResult = (EWCGCompareResult)Enum.Parse(typeof(EWCGCompareResult), t_strArr[2], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("AB条件配置错误 - AB_S_COMP example: enum:CompareDealer:CompareTargetDealer:CompareResult Error Str: " + _str);
            return null;
        }
    }
}
