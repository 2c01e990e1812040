using System;
using UnityEngine;

/// <summary>
/// 震屏, the radius a rate of the dungeon's base radius. Text: radiusRate:duration:fadeDuration.
/// </summary>
public class WCGEffectShakeScreen : _AWCGEffectInfo
{
    private float _m_fRadiusRate;
    private float _m_fDuration;
    private float _m_fFadeDuration;

    public WCGEffectShakeScreen()
    {
    }

    public float RadiusRate
    {
        get { return _m_fRadiusRate; }
    }

    public float Duration
    {
        get { return _m_fDuration; }
    }

    public float FadeDuration
    {
        get { return _m_fFadeDuration; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SHAKE_SCREEN; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectShakeScreen readVariable(string _str)
    {
        WCGEffectShakeScreen t_info = new WCGEffectShakeScreen();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("效果配置错误 - SHAKE_SCREEN example: enum:RadiusRate:Duration:FadeDuration Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_fRadiusRate = float.Parse(t_strArr[0]);
            t_info._m_fDuration = float.Parse(t_strArr[1]);
            t_info._m_fFadeDuration = float.Parse(t_strArr[2]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SHAKE_SCREEN example: enum:RadiusRate:Duration:FadeDuration Error Str: " + _str);
            return null;
        }
    }
}
