using System;
using UnityEngine;

/// <summary>
/// 单位类型(位掩码)之一. Text: type$type.
/// </summary>
public class WCGConditionActorType : _AWCGBasicSingleCondition
{
    private int _m_iActorType;

    public WCGConditionActorType()
    {
    }

    public int ActorType
    {
        get { return _m_iActorType; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.ACT_TYPE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionActorType readCond(string _str)
    {
        WCGConditionActorType t_info = new WCGConditionActorType();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - ACT_TYPE example: enum:ActorType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iActorType = WCGResCommon.readActorTypeValue(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - ACT_TYPE example: enum:ActorType Error Str: " + _str);
            return null;
        }
    }
}
