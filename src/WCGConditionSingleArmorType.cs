using System;
using UnityEngine;

/// <summary>
/// 防御类型之一. Text: armor$armor.
/// </summary>
public class WCGConditionSingleArmorType : _AWCGBasicSingleCondition
{
    private int _m_iArmorType;

    public WCGConditionSingleArmorType()
    {
    }

    public int ArmorType
    {
        get { return _m_iArmorType; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.ARMOR_TYPE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSingleArmorType readCond(string _str)
    {
        WCGConditionSingleArmorType t_info = new WCGConditionSingleArmorType();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - ARMOR_TYPE example: enum:ArmorType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iArmorType = WCGResCommon.readArmorTypeBitValue(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - ARMOR_TYPE example: enum:ArmorType Error Str: " + _str);
            return null;
        }
    }
}
