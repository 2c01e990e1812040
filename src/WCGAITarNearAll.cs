/*
 * Picks the nearest living actor that matches relation bits and movement-type bits within a range.
 * selectTar serves the AI and can keep its previous target, judgeTarEnable re-checks one actor,
 * and selectEffectTar adds at most one nearest actor to a caller's list. All three share
 * _judgeActor, which filters candidates and tightens a running nearest squared distance. They
 * borrow a pooled actor list from the battle manager and return it in finally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WCGAITarNearAll : _AWCGBasicAITar {
    private Int32 _m_iRange;
    private Int32 _m_eRelationType;
    /// <summary>
    /// Bit mask indexed by move type; while it is 0, no actor passes _judgeActor.
    /// </summary>
    private Int32 _m_iMoveType;
    public WCGAITarNearAll() {
        _m_iRange = 0;
        _m_iMoveType = 0;
    }
    public override EWCGAITarType tarType {
        get {
            return EWCGAITarType.NEAR_ALL;
        }
    }

    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, Int64 _timeline) {
        WCGActorLogic tarActor = null;
        WCGActorLogic tarRet = null;
        WCGActorLogic searchActor = getSearchTarActor(_ai);
        DLMapPos searchActorPos = searchActor.CenterPos;
        // The AI range is the configured range plus the searcher's LOCK_RANGE. With a non-positive
        // configured range, nearest starts at Int64.MaxValue and only the per-axis check can limit
        // distance.
        Int64 d = _m_iRange + searchActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        Int64 nearestSqrDis = _m_iRange > 0 ? d * d : Int64.MaxValue;
        // 检测是否继承
        if (_m_bInheritA || object.ReferenceEquals(_ai.lastTarCond, this)) {
            if (_judgeActor(searchActor, searchActorPos, d, ref nearestSqrDis, _ai.lastTarTarget)) {
                return new WCGAITarAllInfoInstance(_ai.lastTarTarget);
            }
        }
        // The list comes from the battle manager's pool and must go back through
        // pushBackActorList, which the finally does even on early return.
        List<WCGActorLogic> actorList = searchActor.BelongTeam.BattleMgr.popNewActorList();
        try {
            searchActor.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (Int32)d, actorList);
            for (int i = 0, icnt = actorList.Count; i < icnt; i++) {
                tarActor = actorList[i];
                // Each pass lowers nearestSqrDis, so a later actor replaces tarRet only when
                // strictly closer, and ties keep the earlier actor.
                if (_judgeActor(searchActor, searchActorPos, d, ref nearestSqrDis, tarActor)) {
                    tarRet = tarActor;
                }
            }
            if (tarRet == null) {
                return null;
            } else {
                return new WCGAITarAllInfoInstance(tarRet);
            }
        } finally {
            searchActor.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }
    public override bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, Int64 _timeline) {
        Int64 distance = _m_iRange + _ai.actor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        Int64 nearestSqrDis = _m_iRange > 0 ? distance * distance : Int64.MaxValue;
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, distance, ref nearestSqrDis, _tarActor);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, Int32 _count, Int64 _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor) {
        if (object.ReferenceEquals(null, _recList)) {
            return;
        }
        WCGActorLogic tarActor = null;
        WCGActorLogic tarRet = null;
        DLMapPos searchActorPos = _searchActor.CenterPos;
        Int64 distance = _m_iRange; // 0 视为不限
        // Unlike selectTar, the effect search range leaves out LOCK_RANGE.
        Int64 nearestSqrDis = _m_iRange > 0 ? distance * distance : Int64.MaxValue;
        List<WCGActorLogic> actorList = _caster.BelongTeam.BattleMgr.popNewActorList();
        try {
            _caster.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (Int32)distance, actorList);
            for (int i = 0, icnt = actorList.Count; i < icnt; i++) {
                tarActor = actorList[i];
                if (object.ReferenceEquals(tarActor, _ignoreActor)) {
                    continue;
                }
                if (_judgeActor(_caster, searchActorPos, distance, ref nearestSqrDis, tarActor)) {
                    tarRet = tarActor;
                }
            }
            if (tarRet == null) {
                return;
            } else {
                _recList.Add(new WCGAITarAllInfoInstance(tarRet));
            }
        } finally {
            _caster.BelongTeam.BattleMgr.pushBackActorList(actorList);
        }
    }

    protected Boolean _judgeActor(WCGActorLogic _searchActor, DLMapPos _searchActorPos, Int64 _distance, ref Int64 _nearestSqrDis, WCGActorLogic _actor) {
        if (_actor == null) {
            return false;
        }
        // 规避死亡和非搜索的关系类型
        Int32 moveBit = (1 << (int)_actor.ActorRef.move_type);
        // An actor passes only if its move-type bit is set in the mask, it is alive, and it holds
        // the configured relation to the searcher.
        if ((_m_iMoveType & moveBit) == 0 || _actor.IsDeath() || !WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType)) {
            return false;
        }

        DLMapPos tarPos = _actor.CenterPos;
        // Offsets are scaled by 100 into range units, then rejected if either axis is beyond the
        // range, then compared on squared distance. With range 450, an offset of (3,4) gives 300
        // and 400 and passes the axis test, but 250000 is not below 202500, so it fails.
        Int64 centerX = Math.Abs(_searchActorPos.x - tarPos.x) * 100;
        Int64 centerZ = Math.Abs(_searchActorPos.z - tarPos.z) * 100;
        // 规避搜索距离
        if (_distance > 0 && (centerX > _distance || centerZ > _distance)) {
            return false;
        }
        // 检测距离和最近
        Int64 distance = centerX * centerX + centerZ * centerZ;
        // A success writes back the new best, so later candidates must beat it.
        if (distance < _nearestSqrDis) {
            _nearestSqrDis = distance;
            return true;
        }
        return false;
    }

    public static WCGAITarNearAll read(String _infoStr) {
        WCGAITarNearAll re = new WCGAITarNearAll();
        String[] strSub = _infoStr.Split(':');
        // The expected form is range:relation:moveTypes; fewer than three fields, or any parse
        // failure, logs the error and returns null.
        if (strSub.Length < 3) {
            UnityEngine.Debug.LogError("Error Format for AI Tar - Near_All example: enum:range:enemy_type Error Str: " + _infoStr);
            return null;
        }
        try {
            re._m_iRange = Int32.Parse(strSub[0]);
            re._m_eRelationType = WCGResCommon.readRelationBitValue(strSub[1]);
            re._m_iMoveType = WCGResCommon.readMoveTypeBitValue(strSub, 2);
            return re;
        } catch (Exception) {
            UnityEngine.Debug.LogError("Error Format for AI Tar - Near_All example: enum:range:enemy_type Error Str: " + _infoStr);
            return null;
        }
    }
}
