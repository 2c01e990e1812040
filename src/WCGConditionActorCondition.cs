using System;
using UnityEngine;

/// <summary>
/// 指定一方满足单体条件. Text: target:conditions.
/// </summary>
public class WCGConditionActorCondition : _AWCGBasicBothCondition
{
    private EWCGEffectTargetType _m_eTargetType;
    private WCGSingleConditionGroupObj _m_cConditionList;

    public WCGConditionActorCondition()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public WCGSingleConditionGroupObj ConditionList
    {
        get { return _m_cConditionList; }
    }

    public override EWCGBothConditionType conditionType
    {
        get { return EWCGBothConditionType.A_COND; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionActorCondition readCond(string _str)
    {
        WCGConditionActorCondition t_info = new WCGConditionActorCondition();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("条件配置错误 - A_COND example: enum:TargetType:ConditionList Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_cConditionList = WCGSingleConditionGroupObj.readConditionGroupList(t_strArr[1], "条件配置错误 - A_COND: ");
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - A_COND example: enum:TargetType:ConditionList Error Str: " + _str);
            return null;
        }
    }
}
