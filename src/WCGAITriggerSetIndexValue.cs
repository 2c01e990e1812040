using System;
using UnityEngine;

/// <summary>
/// 设置自身AI取值 (下标) to value plus the formula. Text: index:value(:formula).
/// </summary>
public class WCGAITriggerSetIndexValue : _AWCGBasicAITrigger
{
    private int _m_iIndex;
    private int _m_iValue;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGAITriggerSetIndexValue()
    {
    }

    public int Index
    {
        get { return _m_iIndex; }
    }

    public int Value
    {
        get { return _m_iValue; }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get { return _m_sValueVariable; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SET_AI_V; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSetIndexValue read(string _str)
    {
        WCGAITriggerSetIndexValue t_info = new WCGAITriggerSetIndexValue();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("ai 触发配置错误 - SET_AI_V example: enum:Index:Value(:ValueVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iIndex = int.Parse(t_strArr[0]);
            t_info._m_iValue = int.Parse(t_strArr[1]);
            if (t_strArr.Length > 2)
            {
                t_info._m_sValueVariable = WCGVariableGroupObj.readVariableGroup(t_strArr[2], "ai 触发配置错误 - SET_AI_V: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SET_AI_V example: enum:Index:Value(:ValueVariable) Error Str: " + _str);
            return null;
        }
    }
}
