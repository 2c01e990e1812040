using System;
using UnityEngine;

/// <summary>
/// 身上有特殊类型(位掩码)的buf. Text: typeBits.
/// </summary>
public class WCGConditionBuffSpecialType : _AWCGBasicSingleCondition
{
    private int _m_iSpecialTag;

    public WCGConditionBuffSpecialType()
    {
    }

    public int SpecialTag
    {
        get { return _m_iSpecialTag; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.BUF_SPE_TAG; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionBuffSpecialType readCond(string _str)
    {
        WCGConditionBuffSpecialType t_info = new WCGConditionBuffSpecialType();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - BUF_SPE_TAG example: enum:SpecialTag Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iSpecialTag = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - BUF_SPE_TAG example: enum:SpecialTag Error Str: " + _str);
            return null;
        }
    }
}
