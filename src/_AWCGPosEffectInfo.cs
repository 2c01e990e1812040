/*
 * Base type for the position effects: each subclass reports its type through effectType and has a
 * static readVariable parser. readEffectInfo picks the parser by type and passes it the parameter
 * text left after the type prefix, as stored by WCGPosEffectSerializeInfo.
 */
using System;
using UnityEngine;

/// <summary>
/// 位置相关的效果. 在移动过程中触发的效果.
/// </summary>
[Serializable]
public abstract class _AWCGPosEffectInfo
{
    protected _AWCGPosEffectInfo()
    {
    }

    /// <summary>
    /// Each subclass returns the value of the readEffectInfo branch that builds it.
    /// </summary>
    public abstract EWCGPosEffectType effectType { get; }

    public static _AWCGPosEffectInfo readEffectInfo(EWCGPosEffectType _effectType, string _infoStr)
    {
        if (_effectType == EWCGPosEffectType.TRIGGER_EFFECT)
        {
            return WCGPosEffectDoTrigger.readVariable(_infoStr);
        }
        else if (_effectType == EWCGPosEffectType.SUMMON)
        {
            return WCGPosEffectSummon.readVariable(_infoStr);
        }
        else if (_effectType == EWCGPosEffectType.SPECIAL)
        {
            return WCGPosEffectSpecial.readVariable(_infoStr);
        }
        else if (_effectType == EWCGPosEffectType.ROUND_MOVE)
        {
            return WCGPosEffectRoundMove.readVariable(_infoStr);
        }
        else if (_effectType == EWCGPosEffectType.TELEPORT)
        {
            return WCGPosEffectTeleport.readVariable(_infoStr);
        }
        else if (_effectType == EWCGPosEffectType.PLAY_SFX)
        {
            return WCGPosEffectPlaySfx.readVariable(_infoStr);
        }
        else if (_effectType == EWCGPosEffectType.TIME_LAND)
        {
            return WCGPosEffectTimeLand.readVariable(_infoStr);
        }

        // Any type without a branch above returns null, which the effectInfo getter turns into an
        // exception.
        return null;
    }
}
