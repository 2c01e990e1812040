using System;
using UnityEngine;

/// <summary>
/// 自身AI取值(下标)在范围内. Text: index:min:max.
/// </summary>
public class WCGConditionAIValueRange : _AWCGBasicSingleCondition
{
    private int _m_iIndex;
    private WCGIntRange _m_rRange;

    public WCGConditionAIValueRange()
    {
    }

    public int Index
    {
        get { return _m_iIndex; }
    }

    public WCGIntRange Range
    {
        get { return _m_rRange; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.AI_V_RNG; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionAIValueRange readCond(string _str)
    {
        WCGConditionAIValueRange t_info = new WCGConditionAIValueRange();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - AI_V_RNG example: enum:Index:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iIndex = int.Parse(t_strArr[0]);
            t_info._m_rRange = new WCGIntRange(t_strArr[1], t_strArr[2]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - AI_V_RNG example: enum:Index:min:max Error Str: " + _str);
            return null;
        }
    }
}
