/*
 * Reads a single sound id as the whole parameter text and returns null when that text is not one
 * whole long number.
 */
using System;
using UnityEngine;

public class WCGPosEffectPlaySfx : _AWCGPosEffectInfo
{
    private long _m_lSfxId;

    public WCGPosEffectPlaySfx()
    {
    }

    public long SfxID
    {
        get { return _m_lSfxId; }
    }

    public override EWCGPosEffectType effectType
    {
        get { return EWCGPosEffectType.PLAY_SFX; }
    }

    //读取数据
    //Strformat : enum:sfxId
    public static WCGPosEffectPlaySfx readVariable(string _str)
    {
        WCGPosEffectPlaySfx _effect = new WCGPosEffectPlaySfx();
        try
        {
            // Any extra ':' field makes this fail, so "12:3" logs and returns null.
            _effect._m_lSfxId = long.Parse(_str);
            return _effect;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - play_sfx example: enum:sfx_id: Error Str: " + _str);
            return null;
        }
    }
}
