using System;
using UnityEngine;

/// <summary>
/// 特殊效果. Text: special_type.
/// </summary>
public class WCGEffectSpecial : _AWCGEffectInfo
{
    private EWCGEffectSpecialType _m_eEffectSpecialType;

    public WCGEffectSpecial()
    {
    }

    public EWCGEffectSpecialType EffectSpecialType
    {
        get { return _m_eEffectSpecialType; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SPECIAL; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectSpecial readVariable(string _str)
    {
        WCGEffectSpecial t_info = new WCGEffectSpecial();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("效果配置错误 - SPECIAL example: enum:EffectSpecialType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_eEffectSpecialType = (EWCGEffectSpecialType)Enum.Parse(typeof(EWCGEffectSpecialType), t_strArr[0], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SPECIAL example: enum:EffectSpecialType Error Str: " + _str);
            return null;
        }
    }
}
