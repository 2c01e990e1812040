using System;
using UnityEngine;

/// <summary>
/// 在范围内(含不可选)有满足关系与移动类型的单位. Text: range:relation(:move$move), the move types default to all.
/// </summary>
public class WCGConditionRangeAll : _AWCGBasicSingleCondition
{
    private int _m_iRange;
    private int _m_iRelationType;
    private int _m_iMoveType = WCGResCommon.WCG_C_MOVE_TYPE_ALL;

    public WCGConditionRangeAll()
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

    public int MoveType
    {
        get { return _m_iMoveType; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.RALL; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionRangeAll readCond(string _str)
    {
        WCGConditionRangeAll t_info = new WCGConditionRangeAll();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("条件配置错误 - RALL example: enum:Range:RelationType(:MoveType) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iRange = int.Parse(t_strArr[0]);
            t_info._m_iRelationType = WCGResCommon.readRelationBitValue(t_strArr[1]);
            if (t_strArr.Length > 2)
            {
                t_info._m_iMoveType = WCGResCommon.readMoveTypeBitValue(t_strArr[2]);
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - RALL example: enum:Range:RelationType(:MoveType) Error Str: " + _str);
            return null;
        }
    }
}
