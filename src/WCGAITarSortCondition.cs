/*
 * Selects a single nearest-style target or a set of effect targets from actors around a search
 * actor. _judgeActor rejects dead and unselectable actors, wrong relationships, actors failing a
 * condition group evaluated with both the searcher and the candidate, and actors outside a
 * circular range. selectTar sorts the survivors by the configured rule, reorders them randomly for
 * RND, and returns the first as a plain info target, unless the previous target can be kept.
 * selectEffectTar adds up to a count of targets to a caller's list. read parses the config string,
 * and every query borrows a pooled actor list and returns it in a finally block.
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
/// 基础目标-目标定义-带有参数的-排序最近目标
/// </summary>
public class WCGAITarSortCondition : _AWCGBasicAITar
{
    /// <summary>
    /// Radius from config. selectTar and judgeTarEnable add LOCK_RANGE to it, and a sum of zero or
    /// less means no range limit.
    /// </summary>
    private int _m_iRange;
    private EWCGSortCondition _m_eSortCondition;
    private int _m_eRelationType;
    /// <summary>
    /// Left null when the config string carries no fourth part.
    /// </summary>
    private WCGBothConditionGroupObj _m_lConditionList;

    public override EWCGAITarType tarType { get { return EWCGAITarType.SORT_TAR_D_COND; } }

    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, Int64 _timeline)
    {
        WCGActorLogic tSearchRangeActor = getSearchTarActor(_ai);
        DLMapPos selectPos = tSearchRangeActor.CenterPos;
        Int64 tDistance = _m_iRange + tSearchRangeActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        // Keeps the last target when the inherit flag is set or when this definition selected it,
        // provided it still passes every check. This avoids a fresh area search.
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            if (_judgeActor(tSearchRangeActor, selectPos, tDistance, _ai.lastTarTarget, _timeline))
            {
                return new WCGAITarInfoInstance(_ai.lastTarTarget);
            }
        }

        // Borrowed from the battle manager's pool. The finally block returns it whether the method
        // returns null, a target, or throws.
        var recList = tSearchRangeActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            tSearchRangeActor.BelongTeam.BattleMgr.areaMgr.getActorList(selectPos, (int)tDistance, recList);

            WCGActorLogic iActor = null;
            // Filters in place. The index stays put after a removal because the next entry has
            // moved into slot i.
            for (int i = 0; i < recList.Count; )
            {
                iActor = recList[i];
                if (!_judgeActor(tSearchRangeActor, selectPos, tDistance, iActor, _timeline)) { recList.RemoveAt(i); continue; }
                i++;
            }
            if (recList.Count == 0) return null;
            // Only the first sorted entry is needed, hence the count of 1.
            WCGCommon.sortAscList(recList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, selectPos), 1);
            // With RND the list is reordered through the battle manager using the timeline, and
            // the entry then at index 0 is chosen.
            if (_m_eSortCondition == EWCGSortCondition.RND) WCGBattleCommon.RndActorList(tSearchRangeActor.BelongTeam.BattleMgr, recList, 1, _timeline);
            return new WCGAITarInfoInstance(recList[0]);
        }
        finally
        {
            tSearchRangeActor.BelongTeam.BattleMgr.pushBackActorList(recList);
        }


    }

    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, Int64 _timeline)
    {
        // Measures from the AI's own actor, even when selectTar would search around the owner.
        Int64 tDistance = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, tDistance, _tarActor, _timeline);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, Int64 _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;
        DLMapPos selectPos = _searchActor.CenterPos;
        // No LOCK_RANGE here. The search is centred on _searchActor, while relationship and
        // conditions are judged from _caster.
        Int64 tDistance = _m_iRange;
        var tRecList = _caster.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            _caster.BelongTeam.BattleMgr.areaMgr.getActorList(selectPos, (int)tDistance, tRecList);

            WCGActorLogic tActor = null;
            for (int i = 0; i < tRecList.Count; )
            {
                tActor = tRecList[i];
                if (tActor == _ignoreActor || !_judgeActor(_caster, selectPos, tDistance, tActor, _timeline)) { tRecList.RemoveAt(i); continue; }
                i++;
            }

            if (tRecList.Count == 0) return;
            WCGCommon.sortAscList(tRecList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, selectPos), _count);
            if (_m_eSortCondition == EWCGSortCondition.RND) WCGBattleCommon.RndActorList(_caster.BelongTeam.BattleMgr, tRecList, _count, _timeline);
            // Adds at most _count targets. For example, 4 survivors with _count 1 add only the
            // first.
            for (int i = 0, iMax = tRecList.Count; i < iMax && i < _count; i++)
            {
                _recList.Add(new WCGAITarInfoInstance(tRecList[i]));
            }
        }
        finally
        {
            _caster.BelongTeam.BattleMgr.pushBackActorList(tRecList);
        }

    }

    private bool _judgeActor(WCGActorLogic _searchActor, DLMapPos _searchActorPos, Int64 _distance, WCGActorLogic _actor, Int64 _timeline)
    {
        if (_actor == null) return false;
        // Besides death, actors that report CannotSelect are never chosen by this definition.
        if (_actor.IsDeath() || _actor.CannotSelect()) return false;
        if (!WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType)) return false;
        if (!WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_searchActor, _actor, _m_lConditionList, _timeline)) return false;
        // No range limit, so the earlier checks alone decide.
        if (_distance <= 0) return true;//无射程要求

        DLMapPos actorPos = _actor.CenterPos;
        // Axis offsets are scaled by 100 and checked per axis before the squared test. Example:
        // offsets 5 and 5 become 500 and 500. With distance 700 the sum 500000 exceeds 490000, so
        // the actor is rejected even though both axes are within 700.
        Int64 tXlen = Mathf.Abs(_searchActorPos.x - actorPos.x) * 100;
        Int64 tZlen = Mathf.Abs(_searchActorPos.z - actorPos.z) * 100;
        if (tXlen > _distance || tZlen > _distance) return false;

        Int64 tFLen = tXlen * tXlen + tZlen * tZlen;
        if (tFLen <= _distance * _distance) return true;
        return false;
    }

    public static WCGAITarSortCondition read(string _infoStr)
    {
        WCGAITarSortCondition tRes = new WCGAITarSortCondition();
        // Expects range:sort:relation with an optional fourth part that may itself contain colons.
        // Too few parts throw on indexing, which is caught, logged and turned into null.
        string[] tTmpStrs = _infoStr.Split(new char[] { ':' }, 4);
        try
        {
            tRes._m_iRange = Int32.Parse(tTmpStrs[0]);
            // The sort rule name is parsed case-insensitively.
            tRes._m_eSortCondition = (EWCGSortCondition)Enum.Parse(typeof(EWCGSortCondition), tTmpStrs[1], true);
            tRes._m_eRelationType = WCGResCommon.readRelationBitValue(tTmpStrs[2]);

            if (tTmpStrs.Length > 3)
            {
                tRes._m_lConditionList = WCGBothConditionGroupObj.readConditionGroupList(tTmpStrs[3]);
            }
            return tRes;

        }
        catch (Exception e)
        {
            Debug.LogError("Error Format for AI Tar - SORT_TAR_D_COND Error Str: " + _infoStr);
        }
        return null;
    }
}
