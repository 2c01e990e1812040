/*
 * Resolves fixed targets that need no search: the acting actor itself, its position, its owner,
 * its birth position, or a position cached on its AI. The kind comes from one enum name parsed by
 * read. Actor kinds return all-info targets and position kinds return position targets. selectTar
 * works from an AI, selectEffectTar works from the given search actor, and judgeTarEnable never
 * accepts an actor.
 */
using UnityEngine;using System;using System.Collections;using System.Collections.Generic;
using WCGEffectType = System.Int32;
using WCGActorType = System.Int32;
using WCGActorSubType = System.Int32;
using WCGGroup = System.Int32;
using WCGCamp = System.Int32;
using WCGCampType = System.Int32;
using WCGMirrorCamp = System.Int32;
using WCGBufferType = System.Int32;
using WCGAbleType = System.Int64;
using WCGExclusionType = System.Int32;
using WCGSourceType = System.Int32;
using WCGAriseType = System.Int32;
using WCGScreenType = System.Int32;
using WCGGameMissionState = System.Int32;
using WCGSkillType = System.Int32;

/// <summary>
/// 基础目标-目标定义-定义目标
/// </summary>
public class WCGAITarSpecial : _AWCGBasicAITar
{
    private EWCGAITarSpecialType _m_eSpecialType;
    /// <summary>
    /// Starts as NONE, for which both selection methods produce nothing.
    /// </summary>
    protected WCGAITarSpecial() { _m_eSpecialType = EWCGAITarSpecialType.NONE; }

    public override EWCGAITarType tarType { get { return EWCGAITarType.SPECIAL; } }

    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, Int64 _timeline)
    {
        // A missing AI or actor yields no target instead of an exception.
        if (_ai == null || _ai.actor == null) return null;
        switch (_m_eSpecialType)
        {
            case EWCGAITarSpecialType.SELF:
                return new WCGAITarAllInfoInstance(_ai.actor);
            case EWCGAITarSpecialType.SELF_POS:
                return new WCGAITarInfoPos(_ai.actor.CenterPos);
            case EWCGAITarSpecialType.OWNER:
                // The owner may be null, and the wrapper then reports itself as not enabled.
                return new WCGAITarAllInfoInstance(_ai.actor.Owner);
            case EWCGAITarSpecialType.BIRTH_POS:
                return new WCGAITarInfoPos(_ai.actor.BirthPos);
            case EWCGAITarSpecialType.CACHE_POS:
                return new WCGAITarInfoPos(_ai.cachePos);
            default:
                // NONE and any unlisted kind give no target.
                return null;
        }
    }

    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, Int64 _timeline)
    {
        // Always false, so no actor is ever accepted as matching this definition.
        return false;
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, Int64 _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        // Every result is built from _searchActor; _caster is only checked for null. _recList is
        // used without a null check.
        if (_caster == null) return;
        if (_m_eSpecialType == EWCGAITarSpecialType.SELF) _recList.Add(new WCGAITarAllInfoInstance(_searchActor));
        else if (_m_eSpecialType == EWCGAITarSpecialType.SELF_POS) _recList.Add(new WCGAITarInfoPos(_searchActor.CenterPos));
        else if (_m_eSpecialType == EWCGAITarSpecialType.OWNER) _recList.Add(new WCGAITarAllInfoInstance(_searchActor.Owner));
        else if (_m_eSpecialType == EWCGAITarSpecialType.BIRTH_POS) _recList.Add(new WCGAITarInfoPos(_searchActor.BirthPos));
        else if (_m_eSpecialType == EWCGAITarSpecialType.CACHE_POS) _recList.Add(new WCGAITarInfoPos(_searchActor.AI.cachePos));
    }

    /// <summary>
    /// An unknown or differently spelled name makes Enum.Parse throw, and this method does not
    /// catch it. Matching ignores case, so "self" selects SELF.
    /// </summary>
    public static WCGAITarSpecial read(string _infoStr)
    {
        return new WCGAITarSpecial()
        {
            _m_eSpecialType = (EWCGAITarSpecialType)Enum.Parse(typeof(EWCGAITarSpecialType), _infoStr, true)
        };
        
    }
}
