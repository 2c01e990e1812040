/*
 * Selects the nearest selectable, living actor whose movement type and relation both match
 * configured bit masks, within an optional range. selectTar and selectEffectTar scan a pooled list
 * from the area manager. They keep the last actor for which the ref-taking _judgeActor reports a
 * new minimum squared distance. judgeTarEnable reuses that check for a single target. A second
 * _judgeActor overload applies the same filters and the per-axis box, with no straight-line or
 * nearest test. read parses range, relation and movement bits, and those bits decide whether
 * anything can pass at all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGAITarNearest:_AWCGBasicAITar
{
    private int _m_iRange = 0;
    private int _m_eRelationType = 0;
    /// <summary>
    /// Bit set of accepted movement types. The constructor leaves it at 0, and in that state every
    /// actor fails the mask test in _judgeActor.
    /// </summary>
    private int _m_iMoveType = 0;

    public WCGAITarNearest()
    {
        _m_iRange = 0; // 小于０为无限制搜索
        _m_iMoveType = 0;
    }


    public override EWCGAITarType tarType
    {
        get { return EWCGAITarType.NEAR_TAR; }
    }


    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, long _timeline)
    {
        WCGActorLogic nearestActor = null;
        WCGActorLogic enableActor = null;

        WCGActorLogic searchActor = getSearchTarActor(_ai);
        DLMapPos searchActorPos = searchActor.CenterPos;

        // realRange includes LOCK_RANGE, but whether the squared cap applies depends only on the
        // sign of _m_iRange. With a negative _m_iRange and a larger LOCK_RANGE, realRange is still
        // positive and the box test runs.
        long realRange = _m_iRange + searchActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较

        //找自己
        if (_m_bInheritA || _ai.lastTarCond == this)
        {
            // Re-accepting the previous target returns right away, with no list borrowed and no
            // scan.
            if (_judgeActor(searchActor, searchActorPos, realRange, ref nearestSqrDis, _ai.lastTarTarget))
                return new WCGAITarInfoInstance(_ai.lastTarTarget);
        }

        // Borrowed from the battle manager's pool. The finally block returns it whether the method
        // returns a target, returns null or throws.
        List<WCGActorLogic> actorList = searchActor.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            searchActor.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            for (int i = 0, iend = actorList.Count; i < iend; ++i)
            {
                nearestActor = actorList[i];
                // Each true result lowers nearestSqrDis, so later actors must be strictly closer
                // to replace enableActor. Equal distances keep the first actor found.
                if (_judgeActor(searchActor, searchActorPos, realRange, ref nearestSqrDis, nearestActor))
                {
                    enableActor = nearestActor;
                }
            }

            if (enableActor == null)
            {
                return null;
            }

            return new WCGAITarInfoInstance(enableActor);
        }
        finally
        {
            searchActor.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }

    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, long _timeline)
    {
        // A fresh cap each call means this checks only filters and range for _tarActor, measured
        // from the AI's own actor.
        long realRange = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, realRange, ref nearestSqrDis, _tarActor);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, int _count, long _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor)
    {
        if (_recList == null) return;
        WCGActorLogic nearestActor = null;
        WCGActorLogic enableActor = null;

        DLMapPos searchActorPos = _searchActor.CenterPos;

        // No LOCK_RANGE here. The range is the configured value only, and _ignoreActor is skipped
        // before judging. At most one target is added.
        long realRange = _m_iRange;
        long nearestSqrDis = (_m_iRange > 0) ? (realRange * realRange) : (long.MaxValue); // 此处用距离的平方进行距离比较

        List<WCGActorLogic> actorList = _caster.BelongTeam.BattleMgr.popNewActorList();
        try
        {
            _caster.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (int)realRange, actorList);

            for (int i = 0, iend = actorList.Count; i < iend; ++i)
            {
                nearestActor = actorList[i];

                //忽略目标
                if (nearestActor == _ignoreActor) continue;

                if (_judgeActor(_caster, searchActorPos, realRange, ref nearestSqrDis, nearestActor))
                {
                    enableActor = nearestActor;
                }
            }

            if (enableActor == null)
            {
                return;
            }

            _recList.Add(new WCGAITarInfoInstance(enableActor));
        }
        finally
        {
            _caster.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }

    protected bool _judgeActor(WCGActorLogic _searchActor,
                               DLMapPos _searchActorPos,
                               long _distance,
                               ref long _nearestSqrDis,
                               WCGActorLogic _actor)
    {
        if (_actor == null) return false;
        // Example: move_type 2 gives mask 4. _m_iMoveType 5 (bits 0 and 2) accepts it; 3 (bits 0
        // and 1) rejects it.
        int moveType = 1 << (int)(_actor.ActorRef.move_type);
        if ((_m_iMoveType & moveType) == 0 || _actor.CannotSelect() || _actor.IsDeath()
            || !WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType))
        {
            return false;
        }

        DLMapPos targetPos = _actor.CenterPos;
        // Both axis differences are multiplied by 100 so they sit on the same scale as the range.
        // Example: a difference of 3 becomes 300, which fails against a range of 250.
        long distanceX = Mathf.Abs(_searchActorPos.x - targetPos.x) * 100;
        long distanceZ = Mathf.Abs(_searchActorPos.z - targetPos.z) * 100;

        //小于０为无限制
        if (_distance > 0)
        {
            if (distanceX > _distance || distanceZ > _distance)
            {
                return false;
            }

        }

        // When the cap starts at realRange squared, this also enforces a circular range. Example:
        // 200 and 200 pass a 250 box, but 80000 exceeds 62500.
        long distanceSqr = distanceX * distanceX + distanceZ * distanceZ;
        if (distanceSqr < _nearestSqrDis)
        {
            _nearestSqrDis = distanceSqr;
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Pass-or-fail variant with no running minimum. An actor inside the square box passes even
    /// when its straight-line distance exceeds _distance, for example 250 and 250 under a range of
    /// 250.
    /// </summary>
    protected bool _judgeActor(WCGActorLogic _searchActor,
                               DLMapPos _searchActorPos,
                               long _distance,
                               WCGActorLogic _actor)
    {
        if (_actor == null) return false;
        int moveType = 1 << (int)(_actor.ActorRef.move_type);

        if (((_m_iMoveType & moveType) == 0) || _actor.CannotSelect() || _actor.IsDeath() || !WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType))
        {
            return false;
        }

        DLMapPos targetPos = _actor.CenterPos;
        long distanceX = Mathf.Abs(_searchActorPos.x - targetPos.x) * 100;
        long distanceZ = Mathf.Abs(_searchActorPos.z - targetPos.z) * 100;

        //小于０为无限制
        if (_distance > 0)
        {
            if (distanceX > _distance || distanceZ > _distance)
            {
                return false;
            }

        }

        return true;
    }



    public static WCGAITarNearest read(string _infoStr)
    {
        WCGAITarNearest tar = new WCGAITarNearest();

        // The split has no limit. Everything from index 2 onward goes to readMoveTypeBitValue as
        // movement-type parts.
        string[] infoArr = _infoStr.Split(new char[] { ':' });

        try
        {
            tar._m_iRange = int.Parse(infoArr[0]);
            tar._m_eRelationType = WCGResCommon.readRelationBitValue(infoArr[1]);
            tar._m_iMoveType = WCGResCommon.readMoveTypeBitValue(infoArr, 2);
            return tar;
        }
        catch (Exception)
        {
            // A non-numeric range or a missing relation part ends here. The method logs the raw
            // string and returns null.
            Debug.LogError("Error Format for AI Tar - Near_Tar example: enum:range:enemy_type Error Str: " + _infoStr);
            return null;
        }
    }

}
