using System;
using UnityEngine;

/// <summary>
/// 范围内是否有互相敌对的队伍在交战; EnableValue 0 asks for none. Text: range(:enableValue).
/// </summary>
public class WCGConditionRangeFighting : _AWCGBasicSingleCondition
{
    private int _m_iRange;
    private int _m_iEnableValue = 1;

    public WCGConditionRangeFighting()
    {
    }

    public int Range
    {
        get { return _m_iRange; }
    }

    public int EnableValue
    {
        get { return _m_iEnableValue; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.RNG_FT; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionRangeFighting readCond(string _str)
    {
        WCGConditionRangeFighting t_info = new WCGConditionRangeFighting();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("条件配置错误 - RNG_FT example: enum:Range(:EnableValue) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iRange = int.Parse(t_strArr[0]);
            if (t_strArr.Length > 1)
            {
                t_info._m_iEnableValue = int.Parse(t_strArr[1]);
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - RNG_FT example: enum:Range(:EnableValue) Error Str: " + _str);
            return null;
        }
    }
}
