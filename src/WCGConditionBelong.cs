using System;
using UnityEngine;

/// <summary>
/// 一方是另一方的所属者; Enable false asks for the opposite. Text: owner_target:target(:true|false).
/// </summary>
public class WCGConditionBelong : _AWCGBasicBothCondition
{
    private EWCGEffectTargetType _m_eCompareType;
    private EWCGEffectTargetType _m_eCompareTargetType;
    private bool _m_bEnable = true;

    public WCGConditionBelong()
    {
    }

    public EWCGEffectTargetType CompareType
    {
        get { return _m_eCompareType; }
    }

    public EWCGEffectTargetType CompareTargetType
    {
        get { return _m_eCompareTargetType; }
    }

    public bool Enable
    {
        get { return _m_bEnable; }
    }

    public override EWCGBothConditionType conditionType
    {
        get { return EWCGBothConditionType.BELONG; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionBelong readCond(string _str)
    {
        WCGConditionBelong t_info = new WCGConditionBelong();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("条件配置错误 - BELONG example: enum:CompareType:CompareTargetType(:Enable) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eCompareType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            t_info._m_eCompareTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[1], true);
            if (t_strArr.Length > 2)
            {
                t_info._m_bEnable = bool.Parse(t_strArr[2]);
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - BELONG example: enum:CompareType:CompareTargetType(:Enable) Error Str: " + _str);
            return null;
        }
    }
}
