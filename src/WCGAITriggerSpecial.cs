using System;
using UnityEngine;

/// <summary>
/// 特殊触发. Text: special_type.
/// </summary>
public class WCGAITriggerSpecial : _AWCGBasicAITrigger
{
    private EWCGAITriggerSpecialType _m_eType;

    public WCGAITriggerSpecial()
    {
    }

    public EWCGAITriggerSpecialType Type
    {
        get { return _m_eType; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SPECIAL; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSpecial read(string _str)
    {
        WCGAITriggerSpecial t_info = new WCGAITriggerSpecial();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - SPECIAL example: enum:Type Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eType = (EWCGAITriggerSpecialType)Enum.Parse(typeof(EWCGAITriggerSpecialType), t_strArr[0], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SPECIAL example: enum:Type Error Str: " + _str);
            return null;
        }
    }
}
