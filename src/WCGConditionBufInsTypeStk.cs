/*
 * Holds one both-sides condition from config text that counts stacks of a buff group rather than a
 * single buff. Two side selectors say whose buffs count and who must have applied them, and a
 * range bounds the count. readCond alone fills the fields. The getters expose them, and
 * BUF_INS_T_STK identifies the condition.
 */
using System;
using UnityEngine;

/// <summary>
/// 一方身上由另一方施加的某组buf层数在范围内. Text: buf_target:ins_target:groupId:min:max.
/// </summary>
public class WCGConditionBufInsTypeStk : _AWCGBasicBothCondition
{
    private EWCGEffectTargetType _m_eBufActorType;
    private EWCGEffectTargetType _m_eInsType;
    private long _m_lTypeID;
    private WCGIntRange _m_rRangeStack;

    public WCGConditionBufInsTypeStk()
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

    public long TypeID
    {
        get { return _m_lTypeID; }
    }

    public WCGIntRange RangeStack
    {
        get { return _m_rRangeStack; }
    }

    public override EWCGBothConditionType conditionType
    {
        get { return EWCGBothConditionType.BUF_INS_T_STK; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionBufInsTypeStk readCond(string _str)
    {
        WCGConditionBufInsTypeStk t_info = new WCGConditionBufInsTypeStk();
        // A limit of 5 keeps extra ':' in the last field; for "A:B:7:1:3" the pieces are "A", "B",
        // "7", "1", "3".
        string[] t_strArr = _str.Split(new char[] { ':' }, 5);
        // Four or fewer fields is rejected before parsing.
        if (t_strArr.Length < 5)
        {
            Debug.LogError("条件配置错误 - BUF_INS_T_STK example: enum:bufActorType:insType:TypeID:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            // Enum names are matched ignoring case, and an integer string is also accepted;
            // anything else throws into the catch.
            t_info._m_eBufActorType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_eInsType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[1], true);
            // long.Parse throws on non-numeric or overflowing text, which the catch turns into a
            // logged null.
            t_info._m_lTypeID = long.Parse(t_strArr[2]);
            // WCGIntRange receives the raw min and max text, and any exception it throws is
            // handled by the same catch.
            t_info._m_rRangeStack = new WCGIntRange(t_strArr[3], t_strArr[4]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - BUF_INS_T_STK example: enum:bufActorType:insType:TypeID:min:max Error Str: " + _str);
            return null;
        }
    }
}
