/*
 * Picks targets from the actors around a search actor. An area query collects candidates, and
 * _judgeActor filters them by life, relationship bits, a condition group that sees both the
 * searcher and the candidate, and a circular range. The survivors are ordered by the configured
 * sort rule, or reordered at random for RND. selectTar returns one winner as an all-info target
 * and may keep the previous target instead of searching. selectEffectTar fills a caller's list
 * with up to a given count. read builds an instance from a colon-separated config string, and each
 * query borrows a pooled actor list.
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
/// 基础目标-目标定义-带有参数的-排序选中最近所有带有参数的
/// </summary>
public class WCGAITarSortAllCondition : _AWCGBasicAITar
{
    /// <summary>
    /// Base search radius from config. selectTar and judgeTarEnable add the actor's LOCK_RANGE to
    /// it, while selectEffectTar uses it alone. A total of zero or less skips the range test in
    /// _judgeActor.
    /// </summary>
    private int _m_iRange;
    private EWCGSortCondition _m_eSortCondition;
    private int _m_eRelationType;
    /// <summary>
    /// Stays null when the config string has no fourth part, and is passed on unchanged to the
    /// condition dealer.
    /// </summary>
    private WCGBothConditionGroupObj _m_lConditionList;

    public override EWCGAITarType tarType { get { return EWCGAITarType.SORT_ALL_D_COND; } }

    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, Int64 _timeline)
    {
        WCGActorLogic tSearchRangeActor = getSearchTarActor(_ai);
        DLMapPos selectPos = tSearchRangeActor.CenterPos;
        Int64 tDistance = _m_iRange + tSearchRangeActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        // The previous target is kept while it still passes every check, either because the
        // inherit flag is set or because this same definition chose it last time. In that case no
        // area search is done.
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            if (_judgeActor(tSearchRangeActor, selectPos, tDistance, _ai.lastTarTarget, _timeline))
            {
                return new WCGAITarAllInfoInstance(_ai.lastTarTarget);
            }
        }

        // The list comes from the battle manager's pool. The finally block hands it back on every
        // exit, including the early null return.
        var recList = tSearchRangeActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            tSearchRangeActor.BelongTeam.BattleMgr.areaMgr.getActorList(selectPos, (int)tDistance, recList);

            WCGActorLogic iActor = null;
            // Filters in place. The index only advances when an entry is kept, because RemoveAt
            // shifts the next entry into slot i.
            for (int i = 0; i < recList.Count; )
            {
                iActor = recList[i];
                if (!_judgeActor(tSearchRangeActor, selectPos, tDistance, iActor, _timeline)) {
                    recList.RemoveAt(i); continue;
                } i++;
            }
            if (recList.Count == 0) return null;
            // Only element 0 is used afterwards, so a count of 1 is passed to the sort.
            WCGCommon.sortAscList(recList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, selectPos), 1);
            // For RND the list is reordered again through the battle manager with the timeline,
            // and whatever lands at index 0 is returned.
            if (_m_eSortCondition == EWCGSortCondition.RND) WCGBattleCommon.RndActorList(tSearchRangeActor.BelongTeam.BattleMgr, recList, 1, _timeline);
            return new WCGAITarAllInfoInstance(recList[0]);
        }
        finally
        {
            tSearchRangeActor.BelongTeam.BattleMgr.pushBackActorList(recList);
        }


    }

    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, Int64 _timeline)
    {
        // Range is measured from the AI's own actor, even when the owner-target flag makes
        // selectTar search around the owner.
        Int64 tDistance = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, tDistance, _tarActor, _timeline);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, Int64 _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;
        DLMapPos selectPos = _searchActor.CenterPos;
        // No LOCK_RANGE bonus is added here. The area is centred on _searchActor, but relationship
        // and conditions are judged from _caster.
        Int64 tDistance = _m_iRange;
        var tRecList = _caster.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            _caster.BelongTeam.BattleMgr.areaMgr.getActorList(selectPos, (int)tDistance, tRecList);

            WCGActorLogic tActor = null;
            for (int i = 0; i < tRecList.Count;)
            {
                tActor = tRecList[i];
                if (tActor == _ignoreActor || !_judgeActor(_caster, selectPos, tDistance, tActor, _timeline))
                {
                    tRecList.RemoveAt(i); continue;
                } i++;
            }

            if (tRecList.Count == 0) return;
            WCGCommon.sortAscList(tRecList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, selectPos), _count);
            if (_m_eSortCondition == EWCGSortCondition.RND) WCGBattleCommon.RndActorList(_caster.BelongTeam.BattleMgr, tRecList, _count, _timeline);
            // Results are wrapped as plain info targets, at most _count of them. For example, with
            // 2 survivors and _count 5, both are added.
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
        if (_actor.IsDeath()) return false;
        if (!WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType)) return false;
        if (!WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_searchActor, _actor, _m_lConditionList, _timeline)) return false;
        // Relationship and conditions have already passed, so without a range every remaining
        // actor qualifies.
        if (_distance <= 0) return true;//无射程要求

        DLMapPos actorPos = _actor.CenterPos;
        // Axis offsets are scaled by 100 before being compared with the distance. Each axis is
        // tested first, so the squared test only runs inside the bounding square. Example: offsets
        // 3 and 4 become 300 and 400. With distance 500 the squares sum to 250000, equal to 500
        // squared, so the actor is accepted. With distance 450 both axes pass, but 250000 exceeds
        // 202500, so it is rejected.
        Int64 tXlen = Mathf.Abs(_searchActorPos.x - actorPos.x) * 100;
        Int64 tZlen = Mathf.Abs(_searchActorPos.z - actorPos.z) * 100;
        if (tXlen > _distance || tZlen > _distance) return false;

        Int64 tFLen = tXlen * tXlen + tZlen * tZlen;
        if (tFLen <= _distance * _distance) return true;
        return false;
    }

    public static WCGAITarSortAllCondition read(string _infoStr)
    {
        WCGAITarSortAllCondition tRes = new WCGAITarSortAllCondition();
        // The format is range:sort:relation with an optional fourth part. The split limit of 4
        // keeps any further colons inside the condition text. With fewer than three parts the
        // indexing throws, and the catch turns that into a logged error and a null result.
        string[] tTmpStrs = _infoStr.Split(new char[] { ':' }, 4);
        try
        {
            tRes._m_iRange = Int32.Parse(tTmpStrs[0]);
            // Sort names are matched case-insensitively.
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
            Debug.LogError("Error Format for AI Tar - SORT_ALL_D_COND Error Str: " + _infoStr);
        }
        return null;
    }
}
