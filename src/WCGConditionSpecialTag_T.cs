using System;
using UnityEngine;

/// <summary>
/// 有特殊标记(位掩码)之一. Text: tagBits.
/// </summary>
public class WCGConditionSpecialTag_T : _AWCGBasicSingleCondition
{
    private int _m_iSpecialTag;

    public WCGConditionSpecialTag_T()
    {
    }

    public int SpecialTag
    {
        get { return _m_iSpecialTag; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.SPE_TAG_T; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSpecialTag_T readCond(string _str)
    {
        WCGConditionSpecialTag_T t_info = new WCGConditionSpecialTag_T();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - SPE_TAG_T example: enum:SpecialTag Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iSpecialTag = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - SPE_TAG_T example: enum:SpecialTag Error Str: " + _str);
            return null;
        }
    }
}
