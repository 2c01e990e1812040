using System;
using UnityEngine;

/// <summary>
/// 副本特殊类型(位掩码)之一. Text: typeBits.
/// </summary>
public class WCGConditionDungeonSpeicalType : _AWCGBasicSingleCondition
{
    private long _m_lSecialType;

    public WCGConditionDungeonSpeicalType()
    {
    }

    public long SecialType
    {
        get { return _m_lSecialType; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.DNG_SPE_TAG; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionDungeonSpeicalType readCond(string _str)
    {
        WCGConditionDungeonSpeicalType t_info = new WCGConditionDungeonSpeicalType();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - DNG_SPE_TAG example: enum:SecialType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lSecialType = long.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - DNG_SPE_TAG example: enum:SecialType Error Str: " + _str);
            return null;
        }
    }
}
