using System;
using UnityEngine;

/// <summary>
/// 移动类型之一. Text: move$move.
/// </summary>
public class WCGConditionMoveType : _AWCGBasicSingleCondition
{
    private int _m_iMoveType;

    public WCGConditionMoveType()
    {
    }

    public int MoveType
    {
        get { return _m_iMoveType; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.MOVE_TYPE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionMoveType readCond(string _str)
    {
        WCGConditionMoveType t_info = new WCGConditionMoveType();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - MOVE_TYPE example: enum:MoveType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iMoveType = WCGResCommon.readMoveTypeBitValue(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - MOVE_TYPE example: enum:MoveType Error Str: " + _str);
            return null;
        }
    }
}
