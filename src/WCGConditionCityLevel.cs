using System;
using UnityEngine;

/// <summary>
/// 所属队伍主城等级在范围内. Text: min:max.
/// </summary>
public class WCGConditionCityLevel : _AWCGBasicSingleCondition
{
    private WCGIntRange _m_rRangeLevel;

    public WCGConditionCityLevel()
    {
    }

    public WCGIntRange RangeLevel
    {
        get { return _m_rRangeLevel; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.CITY_LV; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionCityLevel readCond(string _str)
    {
        WCGConditionCityLevel t_info = new WCGConditionCityLevel();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("条件配置错误 - CITY_LV example: enum:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_rRangeLevel = new WCGIntRange(t_strArr[0], t_strArr[1]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - CITY_LV example: enum:min:max Error Str: " + _str);
            return null;
        }
    }
}
