/*
 * Reads the same formula:formula:result text as the both-side S_COMP condition, but as a
 * single-target condition whose type comes from the single-condition enum. Its parse steps and
 * error handling match that reader line for line, so the two accept exactly the same text.
 */
using System;
using UnityEngine;

/// <summary>
/// 两个高级公式结果的比较. Text: formulaA:formulaB:compare_result.
/// </summary>
public class WCGConditionSeniorCompare : _AWCGBasicSingleCondition
{
    private WCGVariableGroupObj _m_sCompareDealer;
    private WCGVariableGroupObj _m_sCompareTargetDealer;
    private EWCGCompareResult _m_eCompareResult;

    public WCGConditionSeniorCompare()
    {
    }

    public WCGVariableGroupObj CompareDealer
    {
        get { return _m_sCompareDealer; }
    }

    public WCGVariableGroupObj CompareTargetDealer
    {
        get { return _m_sCompareTargetDealer; }
    }

    public EWCGCompareResult CompareResult
    {
        get { return _m_eCompareResult; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.S_COMP; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSeniorCompare readCond(string _str)
    {
        WCGConditionSeniorCompare t_info = new WCGConditionSeniorCompare();
        // All three fields are needed; "A:B" gives two parts, is logged and returns null before
        // any formula is read.
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - S_COMP example: enum:CompareDealer:CompareTargetDealer:CompareResult Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_sCompareDealer = WCGVariableGroupObj.readVariableGroup(t_strArr[0], "条件配置错误 - S_COMP: ");
            t_info._m_sCompareTargetDealer = WCGVariableGroupObj.readVariableGroup(t_strArr[1], "条件配置错误 - S_COMP: ");
            // Parsing ignores case; a result field carrying extra ':' text, as in "A:B:R:X" giving
            // "R:X", fails here and is caught below.
            t_info._m_eCompareResult = (EWCGCompareResult)Enum.Parse(typeof(EWCGCompareResult), t_strArr[2], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - S_COMP example: enum:CompareDealer:CompareTargetDealer:CompareResult Error Str: " + _str);
            return null;
        }
    }
}
