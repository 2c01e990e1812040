/*
 * Selects targets around a search actor using a condition group that evaluates only the candidate.
 * _judgeActor drops dead or unselectable actors, wrong relationships, failed conditions and actors
 * out of range. The survivors are sorted by the configured rule or randomly reordered for RND.
 * selectTar returns the first as a plain info target, or keeps the previous target when allowed
 * and still valid. selectEffectTar appends up to a count of targets. read checks the part count
 * before parsing. Every search borrows a pooled list and gives it back in a finally block.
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
class WCGAITarSortSCondition : _AWCGBasicAITar
{
    /// <summary>
    /// Configured radius. The AI-driven paths add LOCK_RANGE, and a total of zero or less skips the
    /// range test.
    /// </summary>
    private int _m_iRange;
    private EWCGSortCondition _m_eSortCondition;
    private int _m_eRelationType;
    /// <summary>
    /// Null when the config has no condition part. It is passed unchanged to the single-condition
    /// dealer.
    /// </summary>
    private WCGSingleConditionGroupObj _m_lConditionList;

    public override EWCGAITarType tarType { get { return EWCGAITarType.SORT_TAR_S_COND; } }

    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, Int64 _timeline)
    {
        WCGActorLogic tSearchRangeActor = getSearchTarActor(_ai);
        DLMapPos selectPos = tSearchRangeActor.CenterPos;
        Int64 tDistance = _m_iRange + tSearchRangeActor.GetProperty(EWCGPropertyType.LOCK_RANGE);

        // The last target is reused without searching when inheritance is on or when this
        // definition chose it, as long as _judgeActor still accepts it.
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            if (_judgeActor(tSearchRangeActor, selectPos, tDistance, _ai.lastTarTarget, _timeline))
            {
                return new WCGAITarInfoInstance(_ai.lastTarTarget);
            }
        }

        // Pooled list; it is returned in the finally block on every exit, including the early null
        // return.
        var recList = tSearchRangeActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            tSearchRangeActor.BelongTeam.BattleMgr.areaMgr.getActorList(selectPos, (int)tDistance, recList);

            WCGActorLogic iActor = null;
            // The index only moves past kept entries, since RemoveAt slides the next one into the
            // current slot.
            for (int i = 0; i < recList.Count; )
            {
                iActor = recList[i];
                if (!_judgeActor(tSearchRangeActor, selectPos, tDistance, iActor, _timeline)) { recList.RemoveAt(i); continue; }
                i++;
            }
            if (recList.Count == 0) return null;
            // Count 1 because only index 0 is read afterwards.
            WCGCommon.sortAscList(recList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, selectPos), 1);
            // For RND the list is reordered through the battle manager with the timeline, and the
            // new first entry wins.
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
        // Centred on the AI's own actor, even when selectTar searches around the owner.
        Int64 tDistance = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, tDistance, _tarActor, _timeline);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, Int64 _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;
        DLMapPos selectPos = _searchActor.CenterPos;
        // Plain configured range without LOCK_RANGE. The area is around _searchActor, but checks
        // are made from _caster.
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
            // At most _count targets are added. For example, 2 survivors with _count 3 add two.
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
        // Unselectable actors are excluded here in addition to dead ones.
        if (_actor.IsDeath()||_actor.CannotSelect()) return false;
        if (!WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType)) return false;
        // Only the candidate is evaluated, with null for the second actor, so the searching actor
        // does not affect the condition result.
        if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_lConditionList, _actor, null, _timeline)) return false;
        if (_distance <= 0) return true;//无射程要求

        DLMapPos actorPos = _actor.CenterPos;
        // Offsets are scaled by 100 and must fit the distance on each axis before the squared
        // test. Example: offsets 2 and 0 become 200 and 0. With distance 150 the x axis already
        // fails, so the actor is rejected without squaring.
        Int64 tXlen = Mathf.Abs(_searchActorPos.x - actorPos.x) * 100;
        Int64 tZlen = Mathf.Abs(_searchActorPos.z - actorPos.z) * 100;
        if (tXlen > _distance || tZlen > _distance) return false;

        Int64 tFLen = tXlen * tXlen + tZlen * tZlen;
        if (tFLen <= _distance * _distance) return true;
        return false;

    }

    public static WCGAITarSortSCondition read(string _infoStr)
    {
        WCGAITarSortSCondition tRes = new WCGAITarSortSCondition();
        string[] tTmpStrs = _infoStr.Split(new char[] { ':' }, 4); 
        // Fewer than three parts are rejected and logged before any parsing, so the indexing below
        // always has range, sort and relation.
        if (tTmpStrs.Length < 3)
        {
            Debug.LogError("Error Format for AI Tar - SORT_TAR_S_COND Error Str: " + _infoStr);
            return null;
        }
        try
        {
            tRes._m_iRange = Int32.Parse(tTmpStrs[0]);
            tRes._m_eSortCondition = (EWCGSortCondition)Enum.Parse(typeof(EWCGSortCondition), tTmpStrs[1], true);
            tRes._m_eRelationType = WCGResCommon.readRelationBitValue(tTmpStrs[2]);

            if (tTmpStrs.Length > 3)
            {
                // The prefixed text goes to the condition parser together with the raw condition
                // string.
                string tHelpStr = "选择最近目标条件错误:" + tTmpStrs[3];
                tRes._m_lConditionList = WCGSingleConditionGroupObj.readConditionGroupList(tTmpStrs[3], tHelpStr);
            }

            return tRes;

        }
        catch (Exception e)
        {
            Debug.LogError("Error Format for AI Tar - SORT_TAR_S_COND Error Str: " + _infoStr);
        }
        return null;
    }
}
