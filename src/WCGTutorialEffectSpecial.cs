/*
 * Holds which special tutorial effect to run, chosen by an EWCGTutorialEffectSpecialType name. The
 * effect type it reports is SPECIAL.
 */
using UnityEngine;
using System;

/// <summary>
/// 独立的任务类型，可独立执行
/// </summary>
public class WCGTutorialEffectSpecial : _AWCGTutorialEffectInfo
{
    private EWCGTutorialEffectSpecialType _m_eEffectSpecialType;
    
    protected WCGTutorialEffectSpecial()
    {
        _m_eEffectSpecialType = EWCGTutorialEffectSpecialType.NONE;
    }

    public EWCGTutorialEffectSpecialType EffectSpecialType
    {
        get 
        {
            return _m_eEffectSpecialType;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get 
        {
            return EWCGTutorialEffectType.SPECIAL;
        }
    }

    public static new WCGTutorialEffectSpecial readVariable(string _str)
    {
        // The whole string is parsed as one enum name, ignoring case. An unknown name throws to
        // the caller instead of returning null.
        return new WCGTutorialEffectSpecial() { _m_eEffectSpecialType = (EWCGTutorialEffectSpecialType)Enum.Parse(typeof(EWCGTutorialEffectSpecialType), _str, true) };
    }
}
