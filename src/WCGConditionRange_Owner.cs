using System;
using UnityEngine;

/// <summary>
/// 所属者范围内有满足关系与移动类型的单位. Text: range:relation(:move$move), the move types default to all.
/// </summary>
public class WCGConditionRange_Owner : _AWCGBasicSingleCondition
{
    private int _m_iRange;
    private int _m_iRelationType;
    private int _m_iMoveType = WCGResCommon.WCG_C_MOVE_TYPE_ALL;

    public WCGConditionRange_Owner()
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
        get { return EWCGSingleConditionType.RANGE_O; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionRange_Owner readCond(string _str)
    {
        WCGConditionRange_Owner t_info = new WCGConditionRange_Owner();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("条件配置错误 - RANGE_O example: enum:Range:RelationType(:MoveType) Error Str: " + _str);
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
            Debug.LogError("条件配置错误 - RANGE_O example: enum:Range:RelationType(:MoveType) Error Str: " + _str);
            return null;
        }
    }
}
