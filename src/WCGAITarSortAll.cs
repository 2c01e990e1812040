/*
 * Picks targets by a configured ordering after removing, in place, every actor in the pooled area
 * list that fails the filter. selectTar returns the first actor wrapped as
 * WCGAITarAllInfoInstance. selectEffectTar appends up to _count actors as WCGAITarInfoInstance.
 * The filter checks death, movement bits and relation, plus an inclusive range that is skipped at
 * 0 or less. With the RND ordering, a random draw through the battle manager replaces the sort
 * result. read must run first to fill range, ordering, relation and movement bits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGAITarSortAll : _AWCGBasicAITar
{
    private int _m_iRange = 0;
    private EWCGSortCondition _m_eSortCondition;
    private int _m_eRelationType = 0;
    /// <summary>
    /// Bit set of accepted movement types. At 0 every actor fails the mask test.
    /// </summary>
    private int _m_iMoveType = 0;

    public WCGAITarSortAll()
    {
    }


    public override EWCGAITarType tarType
    {
        get { return EWCGAITarType.SORT_ALL; }
    }


    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, long _timeline)
    {
        WCGActorLogic searchActor = getSearchTarActor(_ai);
        DLMapPos searchActorPos = searchActor.CenterPos;

        // The range here includes LOCK_RANGE, unlike selectEffectTar, which uses _m_iRange only.
        long realRange = _m_iRange + searchActor.GetProperty(EWCGPropertyType.LOCK_RANGE);

        //找自己
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            // A still-valid previous target is returned at once and no list is borrowed.
            if (_judgeActor(searchActor, searchActorPos, realRange, _ai.lastTarTarget))
                return new WCGAITarAllInfoInstance(_ai.lastTarTarget);
        }

        List<WCGActorLogic> actorList = searchActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            searchActor.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            // 判断目标是否可选
            WCGActorLogic a_oActor = null;
            // i only advances past kept actors, so RemoveAt never skips the element that slides
            // into slot i.
            for (int i = 0; i < actorList.Count; )
            {
                a_oActor = actorList[i];
                if (!_judgeActor(searchActor, searchActorPos, realRange, a_oActor))
                {
                    actorList.RemoveAt(i);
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
                // One actor is drawn using the timeline; the comparison sort before it does not
                // decide the result.
                WCGBattleCommon.RndActorList(searchActor.BelongTeam.BattleMgr, actorList, 1, _timeline);
            }

            return new WCGAITarAllInfoInstance(actorList[0]);
        }
        finally
        {
            // Runs after the return value is built, so actorList[0] is read before the list goes
            // back to the pool.
            searchActor.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }

    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, long _timeline)
    {
        long realRange = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        // A yes-or-no check from the AI's own actor with LOCK_RANGE added.
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, realRange, _tarActor);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, long _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;

        DLMapPos searchActorPos = _searchActor.CenterPos;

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
            // With RND, up to _count actors are drawn at random instead of taken in sorted order.
            if (_m_eSortCondition == EWCGSortCondition.RND)
            {
                WCGBattleCommon.RndActorList(_caster.BelongTeam.BattleMgr, actorList, _count, _timeline);
            }

            // Bounded by both the list size and _count; a non-positive _count adds nothing.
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
        // The filters here are death, movement bits and relation; CannotSelect is not consulted in
        // this class.
        if (_actor.IsDeath() || (_m_iMoveType & moveType) == 0 ||
            !WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType))
        {
            return false;
        }
        if (_distance <= 0) return true;

        DLMapPos targetPos = _actor.CenterPos;
        long distanceX = Mathf.Abs(_searchActorPos.x - targetPos.x) * 100;
        // Example: differences 2 and 2 scale to 200 and 200, which pass a per-axis bound of 250.
        long distanceZ = Mathf.Abs(_searchActorPos.z - targetPos.z) * 100;

        // 能选的情况
        if (distanceX > _distance || distanceZ > _distance)
        {
            return false;
        }

        long distanceSqr = distanceX * distanceX + distanceZ * distanceZ;
        // Continuing the example, 80000 exceeds 62500, so that corner actor is rejected; 150 and
        // 200 (62500) would pass.
        if (distanceSqr <= _distance * _distance)
        {
            return true;
        }

        return false;
    }

    public static WCGAITarSortAll read(string _infoStr)
    {
        WCGAITarSortAll tar = new WCGAITarSortAll();

        // Expected layout is range:ordering:relation, then movement-type parts from index 3.
        string[] infoArr = _infoStr.Split(new char[] { ':' });

        try
        {
            tar._m_iRange = int.Parse(infoArr[0]);
            tar._m_eSortCondition = (EWCGSortCondition)Enum.Parse(typeof(EWCGSortCondition), infoArr[1], true);
            tar._m_eRelationType = WCGResCommon.readRelationBitValue(infoArr[2]);
            tar._m_iMoveType = WCGResCommon.readMoveTypeBitValue(infoArr, 3);
            return tar;
        }
        catch (Exception)
        {
            // Any parse error, including an unknown ordering name, logs the raw string and returns
            // null.
            Debug.LogError("Error Format for AI Tar - SORT_ALL Error Str: " + _infoStr);
            return null;
        }
    }

}
