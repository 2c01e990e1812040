using System;
using UnityEngine;

/// <summary>
/// 直接设置SP to basic value plus rate (万分比) of the maximum plus the formula. Text: basicValue:rate(:formula).
/// </summary>
public class WCGEffectSetSP : _AWCGEffectInfo
{
    private int _m_iBasicValue;
    private int _m_iRate;
    private WCGVariableGroupObj _m_sVariableObj;

    public WCGEffectSetSP()
    {
    }

    public int BasicValue
    {
        get { return _m_iBasicValue; }
    }

    public int Rate
    {
        get { return _m_iRate; }
    }

    public WCGVariableGroupObj VariableObj
    {
        get { return _m_sVariableObj; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SET_SP; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectSetSP readVariable(string _str)
    {
        WCGEffectSetSP t_info = new WCGEffectSetSP();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("效果配置错误 - SET_SP example: enum:BasicValue:Rate(:VariableObj) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iBasicValue = int.Parse(t_strArr[0]);
            t_info._m_iRate = int.Parse(t_strArr[1]);
            if (t_strArr.Length > 2)
            {
                t_info._m_sVariableObj = WCGVariableGroupObj.readVariableGroup(t_strArr[2], "效果配置错误 - SET_SP: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SET_SP example: enum:BasicValue:Rate(:VariableObj) Error Str: " + _str);
            return null;
        }
    }
}
