/*
 * Parses a list of numeric trigger ids separated by ':' into a list kept on the effect. The type
 * prefix is already removed by the caller, so every field here is an id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGPosEffectDoTrigger : _AWCGPosEffectInfo
{
    /// <summary>
    /// Filled only by readVariable; trigger_effect_list returns this same list instance.
    /// </summary>
    private List<long> _m_lTrigger_effect_list;

    public WCGPosEffectDoTrigger()
    {
        _m_lTrigger_effect_list = new List<long>();
    }

    public List<long> trigger_effect_list
    {
        get { return _m_lTrigger_effect_list; }
    }

    public override EWCGPosEffectType effectType
    {
        get { return EWCGPosEffectType.TRIGGER_EFFECT; }
    }

    public static WCGPosEffectDoTrigger readVariable(string _str)
    {
        WCGPosEffectDoTrigger _effect = new WCGPosEffectDoTrigger();
        var _arr = _str.Split(':');
        for (int i = 0; i < _arr.Length; i++)
        {
            try
            {
                // A field that fails long.Parse is logged and skipped while the rest are kept. For
                // example, "5:x:7" yields [5, 7], and an empty string yields an empty list after
                // one logged error.
                _effect.trigger_effect_list.Add(long.Parse(_arr[i]));
            }
            catch (Exception)
            {
                Debug.LogError("位置效果配置错误 - TRIGGER_EFFECT example: enum:triggerId:triggerId.... Error Str: " + _str);
            }
        }

        return _effect;
    }
}
