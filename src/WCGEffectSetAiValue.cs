using System;
using UnityEngine;

/// <summary>
/// 设置目标AI取值(下标) to value plus the formula. Text: index:value(:formula).
/// </summary>
public class WCGEffectSetAiValue : _AWCGEffectInfo
{
    private int _m_iIndex;
    private int _m_iValue;
    private WCGVariableGroupObj _m_sVariableObj;

    public WCGEffectSetAiValue()
    {
    }

    public int index
    {
        get { return _m_iIndex; }
    }

    public int Value
    {
        get { return _m_iValue; }
    }

    public WCGVariableGroupObj VariableObj
    {
        get { return _m_sVariableObj; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SET_AI_V; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectSetAiValue readVariable(string _str)
    {
        WCGEffectSetAiValue t_info = new WCGEffectSetAiValue();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("效果配置错误 - SET_AI_V example: enum:index:Value(:VariableObj) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iIndex = int.Parse(t_strArr[0]);
            t_info._m_iValue = int.Parse(t_strArr[1]);
            if (t_strArr.Length > 2)
            {
                t_info._m_sVariableObj = WCGVariableGroupObj.readVariableGroup(t_strArr[2], "效果配置错误 - SET_AI_V: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SET_AI_V example: enum:index:Value(:VariableObj) Error Str: " + _str);
            return null;
        }
    }
}
