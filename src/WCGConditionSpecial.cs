using System;
using UnityEngine;

/// <summary>
/// 特殊状态; EnableValue 0 asks for the state to be absent. Text: type(:enableValue).
/// </summary>
public class WCGConditionSpecial : _AWCGBasicSingleCondition
{
    private EWCGSpecialConditionType _m_eSpecialConditionType;
    private int _m_iEnableValue = 1;

    public WCGConditionSpecial()
    {
    }

    public EWCGSpecialConditionType SpecialConditionType
    {
        get { return _m_eSpecialConditionType; }
    }

    public int EnableValue
    {
        get { return _m_iEnableValue; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.SPECIAL; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionSpecial readCond(string _str)
    {
        WCGConditionSpecial t_info = new WCGConditionSpecial();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - SPECIAL example: enum:SpecialConditionType(:EnableValue) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eSpecialConditionType = (EWCGSpecialConditionType)Enum.Parse(typeof(EWCGSpecialConditionType), t_strArr[0], true);
            if (t_strArr.Length > 1)
            {
                t_info._m_iEnableValue = int.Parse(t_strArr[1]);
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - SPECIAL example: enum:SpecialConditionType(:EnableValue) Error Str: " + _str);
            return null;
        }
    }
}
