using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对自身执行效果id列表. Text: effectId:effectId...
/// </summary>
public class WCGAITriggerSelfTrigger : _AWCGBasicAITrigger
{
    private List<long> _m_lEffectList;

    public WCGAITriggerSelfTrigger()
    {
    }

    public List<long> EffectList
    {
        get { return _m_lEffectList; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SELF_TRIGGER; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSelfTrigger read(string _str)
    {
        WCGAITriggerSelfTrigger t_info = new WCGAITriggerSelfTrigger();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - SELF_TRIGGER example: enum:EffectList Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lEffectList = _readIdList(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SELF_TRIGGER example: enum:EffectList Error Str: " + _str);
            return null;
        }
    }

    // Ids separated by ':' or '$'.
    private static List<long> _readIdList(string _str)
    {
        List<long> ret = new List<long>();
        string[] ids = _str.Split(new char[] { ':', '$' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < ids.Length; i++)
        {
            ret.Add(long.Parse(ids[i]));
        }
        return ret;
    }
}
