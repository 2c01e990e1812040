using System;
using UnityEngine;

/// <summary>
/// 设置所属队伍主城等级 to base value plus the formula. Text: level(:formula).
/// </summary>
public class WCGEffectSetCityLevel : _AWCGEffectInfo
{
    private long _m_lBaseValue;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGEffectSetCityLevel()
    {
    }

    public long BaseValue
    {
        get { return _m_lBaseValue; }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get { return _m_sValueVariable; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SET_CITY_LV; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectSetCityLevel readVariable(string _str)
    {
        WCGEffectSetCityLevel t_info = new WCGEffectSetCityLevel();
        string[] t_strArr = _str.Split(new char[] { ':' }, 2);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("效果配置错误 - SET_CITY_LV example: enum:BaseValue(:ValueVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lBaseValue = long.Parse(t_strArr[0]);
            if (t_strArr.Length > 1)
            {
                t_info._m_sValueVariable = WCGVariableGroupObj.readVariableGroup(t_strArr[1], "效果配置错误 - SET_CITY_LV: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SET_CITY_LV example: enum:BaseValue(:ValueVariable) Error Str: " + _str);
            return null;
        }
    }
}
