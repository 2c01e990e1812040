using System;
using UnityEngine;

/// <summary>
/// 高级公式结果在范围内. Text: formula:min:max.
/// </summary>
public class WCGGroupConditionSRng : _AWCGBasicBothCondition
{
    private WCGVariableGroupObj _m_sSeniorObj;
    private WCGLongRange _m_rRange;

    public WCGGroupConditionSRng()
    {
    }

    public WCGVariableGroupObj seniorObj
    {
        get { return _m_sSeniorObj; }
    }

    public WCGLongRange Range
    {
        get { return _m_rRange; }
    }

    public override EWCGBothConditionType conditionType
    {
        get { return EWCGBothConditionType.S_RNG; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGGroupConditionSRng readCond(string _str)
    {
        WCGGroupConditionSRng t_info = new WCGGroupConditionSRng();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("条件配置错误 - S_RNG example: enum:seniorObj:min:max Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_sSeniorObj = WCGVariableGroupObj.readVariableGroup(t_strArr[0], "条件配置错误 - S_RNG: ");
            t_info._m_rRange = new WCGLongRange(t_strArr[1], t_strArr[2]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - S_RNG example: enum:seniorObj:min:max Error Str: " + _str);
            return null;
        }
    }
}
