/*
 * Reads a same-team unit-count condition: an actor type, a count range and, when a fourth field is
 * present, a nested group of single conditions. Fields are set only in readCond, and the result is
 * either a whole object or null.
 */
using System;
using UnityEngine;

/// <summary>
/// 同队该类型单位数量在范围内. Text: actor_type:min:max(:conditions).
/// </summary>
public class WCGConditionSelfCount : _AWCGBasicSingleCondition
{
    private EWCGActorType _m_eActorType;
    private WCGIntRange _m_rCountRange;
    /// <summary>
    /// Stays null when the text has only three fields.
    /// </summary>
    private WCGSingleConditionGroupObj _m_cConditionList;

    public WCGConditionSelfCount()
    {
    }

    public EWCGActorType ActorType
    {
        get { return _m_eActorType; }
    }

    public WCGIntRange CountRange
    {
        get { return _m_rCountRange; }
    }

    public WCGSingleConditionGroupObj ConditionList
    {
        get { return _m_cConditionList; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.SELF_CNT; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSelfCount readCond(string _str)
    {
        WCGConditionSelfCount t_info = new WCGConditionSelfCount();
        // A limit of 4 lets the nested condition text keep its own ':' separators: "X:1:3:a:b"
        // gives "X", "1", "3" and "a:b", while "X:1:3" gives three fields and skips the list.
        string[] t_strArr = _str.Split(new char[] { ':' }, 4);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - SELF_CNT example: enum:ActorType:min:max(:ConditionList) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eActorType = (EWCGActorType)Enum.Parse(typeof(EWCGActorType), t_strArr[0], true);
            // Any exception from the range constructor or the nested reader is caught below,
            // logged with the whole input and turned into null.
            t_info._m_rCountRange = new WCGIntRange(t_strArr[1], t_strArr[2]);
            if (t_strArr.Length > 3)
            {
                t_info._m_cConditionList = WCGSingleConditionGroupObj.readConditionGroupList(t_strArr[3], "条件配置错误 - SELF_CNT: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - SELF_CNT example: enum:ActorType:min:max(:ConditionList) Error Str: " + _str);
            return null;
        }
    }
}
