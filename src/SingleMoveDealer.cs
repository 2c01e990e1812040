/*
 * Pushes one effect target away from a center actor chosen from the caster or the target.
 * Buildings, and targets whose weight is zero or less or above moveWeight, are not moved. The
 * expand-field dealer computes the destination, fills a pooled path list and reports the move
 * time. The target is then knocked along that path, and the list is always returned to the pool.
 */
using UnityEngine;

/// <summary>
/// 单体推动处理。
/// </summary>
public class SingleMoveDealer : EffectDealer
{
    public SingleMoveDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SINGLE_MOVE;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        if (null == _effectTarget)
        {
            return;
        }

        WCGEffectSingleMove effect = _effectInfo as WCGEffectSingleMove;

        //过滤掉我不能移动的目标
        if (_effectTarget.ActorRef.actor_type == EWCGActorType.BUILDING
            || _effectTarget.weight <= 0
            || _effectTarget.weight > effect.moveWeight)
        {
            return;
        }

        // centerTargetType picks whether the push radiates from the caster or from the original
        // target.
        WCGActorLogic centerTarget = WCGBattleCommon.GetTarget(_caster, _target, effect.centerTargetType);

        //计算向量方向以及力度
        var pointList = _battleMgr.popNewPointList();
        try
        {
            WCGFloatValue moveTime = new WCGFloatValue();
            // moveTime is overwritten through the out argument, so the value created on the
            // previous line is never read.
            DLMapPos tempPos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.CenterPushActorDisFromCenter(_AWCGGStageBattle.instance.BattleMgr.Map, centerTarget.CenterPos, _effectTarget, effect.moveWeight, effect.moveDistance, effect.maxMovDis, pointList, out moveTime);

            // A null destination means no valid push. The effect ends without moving the target,
            // and the finally block still returns the list.
            if (object.ReferenceEquals(null, tempPos))
            {
                return;
            }

            // The knock duration is moveTime.v * 1000 / moveSpeed; for example, moveTime 3 with
            // moveSpeed 1500 gives 2.
            _effectTarget.KnockTo(tempPos, pointList, moveTime.v * 1000 / effect.moveSpeed, _timeline);
        }
        finally
        {
            _battleMgr.pushBackPointList(pointList);
        }
    }
}
