using System;
using UnityEngine;

/// <summary>
/// 对自身执行一个效果. Text: effect_type:target_type:effect info.
/// </summary>
public class WCGAITriggerSelfEffect : _AWCGBasicAITrigger
{
    private WCGEffectSerializeInfo _m_eEffectInfo;

    public WCGAITriggerSelfEffect()
    {
    }

    public WCGEffectSerializeInfo EffectInfo
    {
        get { return _m_eEffectInfo; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SELF_EFFECT; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSelfEffect read(string _str)
    {
        WCGAITriggerSelfEffect t_info = new WCGAITriggerSelfEffect();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - SELF_EFFECT example: enum:EffectInfo Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eEffectInfo = WCGEffectSerializeInfo.readEffect(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SELF_EFFECT example: enum:EffectInfo Error Str: " + _str);
            return null;
        }
    }
}
