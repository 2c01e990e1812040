/*
 * Picks targets from the actors around a search actor, using a condition group that looks only at
 * the candidate. An area query gathers candidates, and _judgeActor drops dead actors, actors with
 * the wrong relationship bits, actors failing the single-actor conditions and actors out of range.
 * The rest are ordered by the configured sort rule or randomly for RND. selectTar returns one
 * all-info target and may reuse the last one. selectEffectTar appends up to a count of plain info
 * targets. read parses a colon-separated config string. Every query borrows a pooled list and
 * returns it in a finally block.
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
class WCGAITarSortAllSCondition : _AWCGBasicAITar
{
    /// <summary>
    /// Configured radius. The AI selection paths add LOCK_RANGE to it, and a total of zero or less
    /// disables the range test.
    /// </summary>
    private int _m_iRange;
    private EWCGSortCondition _m_eSortCondition;
    private int _m_eRelationType;
    /// <summary>
    /// Null when the config has only three parts. It is handed unchanged to the single-condition
    /// dealer.
    /// </summary>
    private WCGSingleConditionGroupObj _m_lConditionList;

    public override EWCGAITarType tarType { get { return EWCGAITarType.SORT_ALL_S_COND; } }

    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, Int64 _timeline)
    {
        WCGActorLogic tSearchRangeActor = getSearchTarActor(_ai);
        DLMapPos selectPos = tSearchRangeActor.CenterPos;
        Int64 tDistance = _m_iRange + tSearchRangeActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        // Reuses the previous target without searching when inheritance is on or when this
        // definition made the last choice, as long as that target still passes _judgeActor.
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            if (_judgeActor(tSearchRangeActor, selectPos, tDistance, _ai.lastTarTarget, _timeline))
            {
                return new WCGAITarAllInfoInstance(_ai.lastTarTarget);
            }
        }

        // Pooled list; the finally block returns it on every path, including the null return for
        // an empty result.
        var recList = tSearchRangeActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            tSearchRangeActor.BelongTeam.BattleMgr.areaMgr.getActorList(selectPos, (int)tDistance, recList);

            WCGActorLogic iActor = null;
            // RemoveAt shifts later entries down, so i is incremented only for kept entries.
            for (int i = 0; i < recList.Count; )
            {
                iActor = recList[i];
                if (!_judgeActor(tSearchRangeActor, selectPos, tDistance, iActor, _timeline))
                {
                    recList.RemoveAt(i); continue;
                } i++;
            }

            if (recList.Count == 0) return null;
            // A count of 1 is enough because only the first entry is read.
            WCGCommon.sortAscList(recList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, selectPos), 1);
            // RND replaces the sorted order with a reordering done through the battle manager and
            // the timeline, and index 0 is then returned.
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
        // Uses the AI's own actor as the centre, not the owner that getSearchTarActor may pick for
        // selectTar.
        Int64 tDistance = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, tDistance, _tarActor, _timeline);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, Int64 _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;
        DLMapPos selectPos = _searchActor.CenterPos;
        // Only the configured range is used, without LOCK_RANGE. Candidates are found around
        // _searchActor but judged against _caster.
        Int64 tDistance = _m_iRange;
        var tRecList = _caster.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            _caster.BelongTeam.BattleMgr.areaMgr.getActorList(selectPos, (int)tDistance, tRecList);

            WCGActorLogic tActor = null;
            for (int i = 0; i < tRecList.Count; )
            {
                tActor = tRecList[i];
                // The ignored actor is removed before any other test is run on it.
                if (tActor == _ignoreActor|| !_judgeActor(_caster, selectPos, tDistance, tActor, _timeline))
                {
                    tRecList.RemoveAt(i); continue;
                } i++;
            }

            if (tRecList.Count == 0) return;
            WCGCommon.sortAscList(tRecList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, selectPos), _count);
            if (_m_eSortCondition == EWCGSortCondition.RND) WCGBattleCommon.RndActorList(_caster.BelongTeam.BattleMgr, tRecList, _count, _timeline);
            // Stops at _count or at the list end, whichever comes first. For example, 3 survivors
            // with _count 2 add two entries.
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
        // Only the candidate is passed to the single-condition dealer, with null as the second
        // actor, so the search actor plays no part in these conditions.
        if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_lConditionList, _actor, null, _timeline)) return false;
        // Without a range requirement, any actor past the earlier checks is accepted.
        if (_distance <= 0) return true;//无射程要求

        DLMapPos actorPos = _actor.CenterPos;
        // Offsets are multiplied by 100 before being compared with the distance. Example: offsets
        // 6 and 8 become 600 and 800. With distance 1000 the squares give 360000 + 640000 =
        // 1000000, which equals 1000 squared, so the actor is kept. With distance 900, 800 still
        // passes the axis test, but 1000000 exceeds 810000, so it is dropped.
        Int64 tXlen = Mathf.Abs(_searchActorPos.x - actorPos.x) * 100;
        Int64 tZlen = Mathf.Abs(_searchActorPos.z - actorPos.z) * 100;
        if (tXlen > _distance || tZlen > _distance) return false;

        Int64 tFLen = tXlen * tXlen + tZlen * tZlen;
        if (tFLen <= _distance * _distance) return true;
        return false;

    }

    public static WCGAITarSortAllSCondition read(string _infoStr)
    {
        WCGAITarSortAllSCondition tRes = new WCGAITarSortAllSCondition();
        // Splits into at most 4 parts, so a condition string containing colons stays whole in part
        // 3. Missing parts make the indexing throw inside the try, which logs an error and returns
        // null.
        string[] tTmpStrs = _infoStr.Split(new char[] { ':' }, 4); 
        try
        {
            tRes._m_iRange = Int32.Parse(tTmpStrs[0]);
            tRes._m_eSortCondition = (EWCGSortCondition)Enum.Parse(typeof(EWCGSortCondition), tTmpStrs[1], true);
            tRes._m_eRelationType = WCGResCommon.readRelationBitValue(tTmpStrs[2]);

            if (tTmpStrs.Length > 3)
            {
                // The prefixed text is passed to the condition parser together with the raw
                // condition string.
                string tHelpStr = "选择最近目标条件错误:" + tTmpStrs[3];
                tRes._m_lConditionList = WCGSingleConditionGroupObj.readConditionGroupList(tTmpStrs[3], tHelpStr);
            }

            return tRes;

        }
        catch (Exception e)
        {
            Debug.LogError("Error Format for AI Tar - SORT_ALL_S_COND Error Str: " + _infoStr);
        }
        return null;
    }
}
