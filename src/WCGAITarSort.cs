/*
 * Chooses targets by a configured ordering rather than by nearest distance. It first removes unfit
 * actors from the pooled area list in place. selectTar keeps only the first result, while
 * selectEffectTar can return up to _count. The filter covers death, movement mask, CannotSelect
 * and relation, plus an inclusive range test that is skipped when the range is 0 or less. For the
 * RND ordering, the sorted order is replaced by a random pick drawn through the battle manager
 * with the timeline. read parses range, ordering name, relation and movement bits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGAITarSort : _AWCGBasicAITar
{
    private int _m_iRange = 0;
    /// <summary>
    /// Parsed by name, ignoring case; it selects the comparison from WCGSortConditionDealMgr.
    /// </summary>
    private EWCGSortCondition _m_eSortCondition;
    private int _m_eRelationType = 0;
    private int _m_iMoveType = 0;

    public WCGAITarSort()
    {
    }


    public override EWCGAITarType tarType
    {
        get { return EWCGAITarType.SORT_TAR; }
    }


    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, long _timeline)
    {
        WCGActorLogic searchActor = getSearchTarActor(_ai);
        DLMapPos searchActorPos = searchActor.CenterPos;

        // No running minimum here; realRange alone bounds the candidates.
        long realRange = _m_iRange + searchActor.GetProperty(EWCGPropertyType.LOCK_RANGE);

        //找自己
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            // The previous target is returned if it still passes the filter, without sorting.
            if (_judgeActor(searchActor, searchActorPos, realRange, _ai.lastTarTarget))
                return new WCGAITarInfoInstance(_ai.lastTarTarget);
        }

        List<WCGActorLogic> actorList = searchActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            searchActor.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            // 判断目标是否可选
            WCGActorLogic a_oActor = null;
            // In-place compaction: i only advances when an actor is kept. Example: in [A,B,C] with
            // B rejected at i=1, C shifts to index 1 and is tested next.
            for (int i = 0; i < actorList.Count; )
            {
                a_oActor = actorList[i];
                if (!_judgeActor( searchActor, searchActorPos, realRange, a_oActor ) )
                {
                    actorList.RemoveAt( i );
                    continue;
                }
                ++i;
            }

            if (actorList.Count == 0)
            {
                return null;
            }

            // 排序 - 默认只选一个对象
            WCGCommon.sortAscList(actorList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, searchActorPos), 1);

            // 随机处理 - 随机的时候不能依赖排序结果
            if (_m_eSortCondition == EWCGSortCondition.RND)
            {
                // Draws one actor for the random ordering, using the timeline so the pick depends
                // on it rather than on the sort.
                WCGBattleCommon.RndActorList(searchActor.BelongTeam.BattleMgr, actorList, 1, _timeline);
            }

            // The list is non-empty here, so index 0 is always the chosen actor after sorting or
            // the random draw.
            return new WCGAITarInfoInstance(actorList[0]);
        }
        finally
        {
            searchActor.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }

    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, long _timeline)
    {
        long realRange = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        // Uses the AI's own actor as origin, with LOCK_RANGE added, for a yes-or-no check.
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, realRange, _tarActor);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, long _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;

        DLMapPos searchActorPos = _searchActor.CenterPos;

        // Effect range is the configured value only; a value of 0 or less makes every filtered
        // actor eligible.
        long realRange = _m_iRange;

        List<WCGActorLogic> actorList = _caster.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            _caster.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            // 判断目标是否可选
            WCGActorLogic a_oActor = null;
            for (int i = 0; i < actorList.Count; )
            {
                a_oActor = actorList[i];

                //忽略目标
                if (a_oActor == _ignoreActor || !_judgeActor(_caster, searchActorPos, realRange, a_oActor))
                {
                    actorList.RemoveAt(i);
                    continue;
                }
                ++i;
            }

            if (actorList.Count == 0)
            {
                return;
            }

            // 排序
            WCGCommon.sortAscList(actorList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(_m_eSortCondition, searchActorPos), _count);
            // Random ordering overrides the sort for up to _count actors.
            if (_m_eSortCondition == EWCGSortCondition.RND)
            {
                WCGBattleCommon.RndActorList(_caster.BelongTeam.BattleMgr, actorList, _count, _timeline);
            }

            // Adds the first _count actors at most. A _count of 0 or less adds nothing, and fewer
            // actors than _count adds them all.
            for (int i = 0; i < actorList.Count && i < _count; ++i)
            {
                _recList.Add(new WCGAITarInfoInstance(actorList[i]));
            }
        }
        finally
        {
            _caster.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }

    private bool _judgeActor(WCGActorLogic _searchActor, DLMapPos _searchActorPos, long _distance, WCGActorLogic _actor)
    {
        if (_actor == null) return false;
        int moveType = 1 << (int)(_actor.ActorRef.move_type);
        if (_actor.IsDeath() || (_m_iMoveType & moveType) == 0 || _actor.CannotSelect() ||
            !WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType))
        {
            return false;
        }
        // A range of 0 or less turns off all distance checks.
        if (_distance <= 0) return true;

        DLMapPos targetPos = _actor.CenterPos;
        long distanceX = Mathf.Abs(_searchActorPos.x - targetPos.x) * 100;
        long distanceZ = Mathf.Abs(_searchActorPos.z - targetPos.z) * 100;
        
        // 能选的情况
        if (distanceX > _distance || distanceZ > _distance)
        {
            return false;
        }

        long distanceSqr = distanceX * distanceX + distanceZ * distanceZ;
        // Inclusive bound. Example: differences 150 and 200 give 62500, which equals 250 squared,
        // so the actor is accepted.
        if (distanceSqr <= _distance * _distance)
        {
            return true;
        }

        return false;
    }

    public static WCGAITarSort read(string _infoStr)
    {
        WCGAITarSort tar = new WCGAITarSort();

        // The split has no limit; parts from index 3 onward go to readMoveTypeBitValue.
        string[] infoArr = _infoStr.Split(new char[] { ':' });

        try
        {
            tar._m_iRange = int.Parse(infoArr[0]);
            // An unknown ordering name throws and falls into the catch, which logs the raw string
            // and returns null.
            tar._m_eSortCondition = (EWCGSortCondition)Enum.Parse(typeof(EWCGSortCondition), infoArr[1], true);
            tar._m_eRelationType = WCGResCommon.readRelationBitValue(infoArr[2]);
            tar._m_iMoveType = WCGResCommon.readMoveTypeBitValue(infoArr, 3);
            return tar;
        }
        catch (Exception)
        {
            Debug.LogError("Error Format for AI Tar - SORT_TAR Error Str: " + _infoStr);
            return null;
        }
    }

}
