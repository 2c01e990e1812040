/*
 * Holds a parsed RALL_D_COND condition. readCond splits the text into a range, a relation bit
 * value and a both-sides condition group, and the getters then expose those three values
 * read-only.
 */
using System;
using UnityEngine;

/// <summary>
/// 范围内有满足双方条件的单位. Text: range:relation:conditions.
/// </summary>
public class WCGConditionRangeAllCondition : _AWCGBasicSingleCondition
{
    private int _m_iRange;
    /// <summary>
    /// A bit value produced by WCGResCommon.readRelationBitValue, not the raw text field.
    /// </summary>
    private int _m_iRelationType;
    private WCGBothConditionGroupObj _m_cConditionList;

    public WCGConditionRangeAllCondition()
    {
    }

    public int Range
    {
        get { return _m_iRange; }
    }

    public int RelationType
    {
        get { return _m_iRelationType; }
    }

    public WCGBothConditionGroupObj ConditionList
    {
        get { return _m_cConditionList; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.RALL_D_COND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionRangeAllCondition readCond(string _str)
    {
        WCGConditionRangeAllCondition t_info = new WCGConditionRangeAllCondition();
        // With a limit of 3, "10:x:y:z" splits into "10", "x" and "y:z", so the group text keeps
        // its own separators. "10:x" yields only 2 fields and is rejected below.
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - RALL_D_COND example: enum:Range:RelationType:ConditionList Error Str: " + _str);
            return null;
        }

        try
        {
            // int.Parse throws on text that is not a whole number or that overflows int. The catch
            // turns this into a logged null, and the half-filled t_info is dropped.
            t_info._m_iRange = int.Parse(t_strArr[0]);
            t_info._m_iRelationType = WCGResCommon.readRelationBitValue(t_strArr[1]);
            // The prefix passed down tags any error the group reader logs with this condition's
            // type.
            t_info._m_cConditionList = WCGBothConditionGroupObj.readConditionGroupList(t_strArr[2], "条件配置错误 - RALL_D_COND: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - RALL_D_COND example: enum:Range:RelationType:ConditionList Error Str: " + _str);
            return null;
        }
    }
}
