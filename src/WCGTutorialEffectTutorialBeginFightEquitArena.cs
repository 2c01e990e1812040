/*
 * Holds the equitable arena type in which a tutorial step starts a match, parsed by name from the
 * config string. The effect type it reports is BEGIN_FIGHT_EQUIT_ARENA.
 */
using UnityEngine;
using System;

/// <summary>
/// 引导开始开一局对抗赛
/// </summary>
public class WCGTutorialEffectTutorialBeginFightEquitArena : _AWCGTutorialEffectInfo
{
    private EWCGEquitableArenaType _m_eEquitableArenaType;

    protected WCGTutorialEffectTutorialBeginFightEquitArena()
    {
    }

      
    public EWCGEquitableArenaType equitableArenaType
    {
        get
        {
            return _m_eEquitableArenaType;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.BEGIN_FIGHT_EQUIT_ARENA;
        }
    }
    public static new WCGTutorialEffectTutorialBeginFightEquitArena readVariable(string _str)
    {
        // Null or empty input is rejected before any object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialBeginFightEquitArena example: enum:EWCGEquitableArenaType， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectTutorialBeginFightEquitArena stInfo = new WCGTutorialEffectTutorialBeginFightEquitArena();

        try
        {
            // The whole string is one EWCGEquitableArenaType name, matched ignoring case, and
            // Enum.Parse also accepts the member's numeric value. An unknown name is logged and
            // the method returns null, so callers never receive an object with an unparsed type.
            stInfo._m_eEquitableArenaType = (EWCGEquitableArenaType)System.Enum.Parse(typeof(EWCGEquitableArenaType), _str, true);
            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialBeginFightEquitArena example: enum:EWCGEquitableArenaType， Error Str: " + _str);
        }

        return null;
    }

}
