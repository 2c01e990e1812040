/*
 * Pushes each qualifying actor near the effect target outward from its center. Candidates come
 * from the area manager within searchTargetRange and are filtered by several rules: selectability,
 * type, weight, relation to the caster, exact squared distance and an optional condition group.
 * They are then sorted with the DIS_FAR comparison around the center. For each survivor, the
 * expand-field dealer computes a destination and path, and the actor is knocked there. Pooled
 * point and actor lists are borrowed from the battle manager and returned in the finally block.
 */
using UnityEngine;

/// <summary>
/// 圆形推动处理。
/// </summary>
public class RoundMoveDealer : EffectDealer
{
    public RoundMoveDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.ROUND_MOVE;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectRoundMove effect = _effectInfo as WCGEffectRoundMove;
        var pointList = _battleMgr.popNewPointList();
        var soleTarList = _battleMgr.popNewActorList();
        var searchTarList = _battleMgr.popNewActorList();
        try
        {
            DLMapPos tmpCenter = _effectTarget.CenterPos;
            // The range is squared once and compared with the squared map distance times 10000, so
            // the range is 100 times the map scale. For example, range 300 gives 90000, which
            // admits actors whose squared distance is at most 9, a distance of 3.
            long tmpDis2 = effect.searchTargetRange * effect.searchTargetRange;
            // Actors returned by the area query are checked again against the exact squared
            // distance below before being kept.
            _AWCGGStageBattle.instance.BattleMgr.areaMgr.getActorList(_effectTarget.CenterPos, effect.searchTargetRange, soleTarList);
            WCGActorLogic tmp = null;
            for (int i = 0; i < soleTarList.Count; ++i)
            {
                tmp = soleTarList[i];
                if (tmp == null)
                {
                    continue;
                }

                // Weight must be above zero and no more than moveWeight. Buildings, unselectable
                // actors and actors that fail the relation check against the caster are dropped.
                if (!tmp.CannotSelect() && tmp.ActorRef.actor_type != EWCGActorType.BUILDING && tmp.weight > 0 && tmp.weight <= effect.moveWeight && WCGBattleCommon.IsRelationship(_caster, tmp, effect.relationValue) && DLMapPos.SqrDistance(tmp.CenterPos, tmpCenter) * 10000 <= tmpDis2)
                {
                    // A null condition group admits every candidate that passed the checks above.
                    if (effect.WCGBothConditionGroupObj == null || WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_caster, tmp, effect.WCGBothConditionGroupObj, _timeline))
                    {
                        searchTarList.Add(tmp);
                    }
                }
            }
            WCGCommon.sortAscList<WCGActorLogic>(searchTarList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(EWCGSortCondition.DIS_FAR, _effectTarget.CenterPos));

            // The out argument replaces moveTime on every call, so the value created here is never
            // read.
            WCGFloatValue moveTime = new WCGFloatValue();
            for (int i = 0; i < searchTarList.Count; ++i)
            {
                DLMapPos tempPos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.CenterPushActorDisFromCenter(_AWCGGStageBattle.instance.BattleMgr.Map, _effectTarget.CenterPos, searchTarList[i], effect.moveWeight, effect.moveDistance, effect.maxMovDis, pointList, out moveTime);

                // A null destination means the actor cannot be pushed, so it is skipped and the
                // rest are still processed.
                if (object.ReferenceEquals(null, tempPos))
                {
                    continue;
                }
                // The knock duration is moveTime.v * 1000 / moveSpeed; for example, moveTime 2
                // with moveSpeed 500 gives 4.
                searchTarList[i].KnockTo(tempPos, pointList, moveTime.v * 1000 / effect.moveSpeed, _timeline);
            }
        }
        finally
        {
            // The lists are returned even when an exception escapes, so the pools get back every
            // list they handed out.
            _battleMgr.pushBackPointList(pointList);
            _battleMgr.pushBackActorList(soleTarList);
            _battleMgr.pushBackActorList(searchTarList);
        }
    }


}
