/*
 * Runs the same nearest-actor search as the plain near-all target but with no movement-type mask.
 * Each candidate must instead also satisfy a condition group, checked between searcher and
 * candidate through the both-condition dealer manager. selectTar, judgeTarEnable and
 * selectEffectTar share _judgeActor and a pooled actor list that is returned in finally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WCGAITarNearAllCondition : _AWCGBasicAITar {
    private Int32 _m_iRange;
    private Int32 _m_eRelationType;
    /// <summary>
    /// Parsed from the third config field; stays null when that field is absent.
    /// </summary>
    private WCGBothConditionGroupObj _m_lConditionList;
    public WCGAITarNearAllCondition() {
    }
    public override EWCGAITarType tarType {
        get {
            return EWCGAITarType.NEAR_ALL_D_COND;
        }
    }

    public override _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, Int64 _timeline) {
        WCGActorLogic tarActor = null;
        WCGActorLogic tarRet = null;
        WCGActorLogic searchActor = getSearchTarActor(_ai);
        DLMapPos searchActorPos = searchActor.CenterPos;
        // The range is the configured range plus LOCK_RANGE; with a non-positive configured range,
        // the squared bound starts at Int64.MaxValue.
        Int64 d = _m_iRange + searchActor.GetProperty(EWCGPropertyType.LOCK_RANGE);
        Int64 nearestSqrDis = _m_iRange > 0 ? d * d : Int64.MaxValue;
        // 检测是否继承
        if (_m_bInheritA || object.ReferenceEquals(_ai.lastTarCond, this)) {
            if (_judgeActor(searchActor, searchActorPos, d, ref nearestSqrDis, _ai.lastTarTarget, _timeline)) {
                return new WCGAITarAllInfoInstance(_ai.lastTarTarget);
            }
        }
        // The list is borrowed, and the finally returns it to the battle manager on every exit.
        List<WCGActorLogic> actorList = searchActor.BelongTeam.BattleMgr.popNewActorList();
        try {
            searchActor.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (Int32)d, actorList);
            for (int i = 0, icnt = actorList.Count; i < icnt; i++) {
                tarActor = actorList[i];
                // Each success lowers nearestSqrDis, so tarRet ends on the strictly nearest
                // passing actor.
                if (_judgeActor(searchActor, searchActorPos, d, ref nearestSqrDis, tarActor, _timeline)) {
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
        return _judgeActor(_ai.actor, _ai.actor.CenterPos, distance, ref nearestSqrDis, _tarActor, _timeline);
    }

    public override void selectEffectTar(WCGActorLogic _caster, WCGActorLogic _searchActor, Int32 _count, Int64 _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor) {
        if (object.ReferenceEquals(null, _recList)) {
            return;
        }
        WCGActorLogic tarActor = null;
        WCGActorLogic tarRet = null;
        DLMapPos searchActorPos = _searchActor.CenterPos;
        Int64 distance = _m_iRange; // 0 视为不限
        // The effect search uses only the configured range, without LOCK_RANGE.
        Int64 nearestSqrDis = _m_iRange > 0 ? distance * distance : Int64.MaxValue;
        List<WCGActorLogic> actorList = _caster.BelongTeam.BattleMgr.popNewActorList();
        try {
            _caster.BelongTeam.BattleMgr.areaMgr.getActorList(searchActorPos, (Int32)distance, actorList);
            for (int i = 0, icnt = actorList.Count; i < icnt; i++) {
                tarActor = actorList[i];
                // _ignoreActor is excluded before any checks.
                if (object.ReferenceEquals(tarActor, _ignoreActor)) {
                    continue;
                }
                if (_judgeActor(_caster, searchActorPos, distance, ref nearestSqrDis, tarActor, _timeline)) {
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

    protected Boolean _judgeActor(WCGActorLogic _searchActor, DLMapPos _searchActorPos, Int64 _distance, ref Int64 _nearestSqrDis, WCGActorLogic _actor, Int64 _timeline) {
        if (_actor == null) {
            return false;
        }
        // The cheap checks come first, so the condition group is evaluated only for living actors
        // with the right relation.
        if (_actor.IsDeath() || !WCGBattleCommon.IsRelationship(_searchActor, _actor, _m_eRelationType) || !WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_searchActor, _actor, _m_lConditionList, _timeline)) {
            return false;
        }

        DLMapPos tarPos = _actor.CenterPos;
        // Offsets scale by 100 into range units. With range 500, an offset of (2,4) gives 200 and
        // 400, inside both axes, and 200000 is below 250000, so it passes and becomes the new
        // bound.
        Int64 centerX = Math.Abs(_searchActorPos.x - tarPos.x) * 100;
        Int64 centerZ = Math.Abs(_searchActorPos.z - tarPos.z) * 100;
        // 规避搜索距离
        if (_distance > 0 && (centerX > _distance || centerZ > _distance)) {
            return false;
        }
        // 检测距离和最近
        Int64 distance = centerX * centerX + centerZ * centerZ;
        // Strictly less, so the earlier actor wins a tie.
        if (distance < _nearestSqrDis) {
            _nearestSqrDis = distance;
            return true;
        }
        return false;
    }

    public static WCGAITarNearAllCondition read(String _infoStr) {
        WCGAITarNearAllCondition re = new WCGAITarNearAllCondition();
        // Splitting into at most three parts keeps colons inside the condition text, e.g. in
        // "300:R:a:b" the conditions receive "a:b" whole.
        String[] strSub = _infoStr.Split(new Char[] { ':' }, 3);
        try {
            re._m_iRange = Int32.Parse(strSub[0]);
            // Fewer than two fields make strSub[1] throw; the exception is caught, logged and
            // turned into null.
            re._m_eRelationType = WCGResCommon.readRelationBitValue(strSub[1]);
            if (strSub.Length > 2) {
                re._m_lConditionList = WCGBothConditionGroupObj.readConditionGroupList(strSub[2]);
            }

            return re;
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - NEAR_ALL_D_COND example: enum:range:enemy_type Error Str: " + _infoStr);
            return null;
        }
    }
}
