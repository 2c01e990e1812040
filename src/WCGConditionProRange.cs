using System;
using UnityEngine;

/// <summary>
/// 自身属性在范围内. Text: property:min:max.
/// </summary>
public class WCGConditionProRange : _AWCGBasicSingleCondition
{
    private EWCGPropertyType _m_ePropertyType;
    private WCGLongRange _m_rPropertyRange;

    public WCGConditionProRange()
    {
    }

    public EWCGPropertyType PropertyType
    {
        get { return _m_ePropertyType; }
    }

    public WCGLongRange PropertyRange
    {
        get { return _m_rPropertyRange; }
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.P_RNG; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGConditionProRange readCond(string _str)
    {
        WCGConditionProRange t_info = new WCGConditionProRange();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - P_RNG example: enum:PropertyType:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_ePropertyType = (EWCGPropertyType)Enum.Parse(typeof(EWCGPropertyType), t_strArr[0], true);
            t_info._m_rPropertyRange = new WCGLongRange(t_strArr[1], t_strArr[2]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - P_RNG example: enum:PropertyType:min:max Error Str: " + _str);
            return null;
        }
    }
}
