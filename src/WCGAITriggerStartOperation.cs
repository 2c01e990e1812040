using System;
using UnityEngine;

/// <summary>
/// 自身开始执行一个操作. Text: operationId.
/// </summary>
public class WCGAITriggerStartOperation : _AWCGBasicAITrigger
{
    private int _m_iOpId;

    public WCGAITriggerStartOperation()
    {
    }

    public int OpId
    {
        get { return _m_iOpId; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.START_OP; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerStartOperation read(string _str)
    {
        WCGAITriggerStartOperation t_info = new WCGAITriggerStartOperation();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - START_OP example: enum:OpId Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iOpId = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - START_OP example: enum:OpId Error Str: " + _str);
            return null;
        }
    }
}
