/*
 * Pushes actors outward from a point. It gathers actors in range, keeps those that pass the
 * selection, weight, relation and condition checks, sorts them by distance from the point, and
 * knocks each one away. Pooled point and actor lists are borrowed from the battle manager and
 * returned in the finally block, even when an exception is thrown.
 */
using System.Collections.Generic;

public class PosEffectRoundMoveDealer : WCGPosEffectDealer
{
    public PosEffectRoundMoveDealer():base()
    {

    }

    public override EWCGPosEffectType effectType
    {
        get
        {
            return EWCGPosEffectType.ROUND_MOVE;
        }
    }

    public override void DealPosEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, DLMapPos _targetPos, _AWCGPosEffectInfo _effectInfo, bool _statistics, WCGEffectVariableInfo _variableInfo,int _deep, long _timeline)
    {
        WCGPosEffectRoundMove t = _effectInfo as WCGPosEffectRoundMove;

        // Three pooled lists are used: pointList carries the knock path, cacheActorList holds the
        // raw area query, and actorList holds the filtered actors.
        List<WCGPointInfo> pointList = _battleMgr.popNewPointList();
        List<WCGActorLogic> cacheActorList = _battleMgr.popNewActorList();
		List<WCGActorLogic> actorList = _battleMgr.popNewActorList();

        try
        {
            // The squared search radius is divided by 10000 to match the scale that SqrDistance is
            // compared against. For example, a range of 500 gives 250000 / 10000 = 25.
            long searchSqr = t.searchTargetRange * t.searchTargetRange / 10000L;
            _AWCGGStageBattle.instance.BattleMgr.areaMgr.getActorList(_targetPos, t.searchTargetRange, cacheActorList);
            WCGActorLogic actor;

			//筛选
			for (int index = 0; index < cacheActorList.Count; index++)
            {
                actor = cacheActorList[index];
                if (actor == null)
                {
                    continue;
                }
                // Skipped actors are unselectable ones, buildings, actors with zero or negative
                // weight or weight above moveWeight, actors that fail the relation check, and
                // actors beyond the squared radius.
                if (!actor.CannotSelect() && actor.ActorRef.actor_type != EWCGActorType.BUILDING 
                    && actor.weight > 0 && actor.weight <= t.moveWeight && WCGBattleCommon.IsRelationship(_caster,actor, t.relationValue)
                    && DLMapPos.SqrDistance(actor.CenterPos, _targetPos) <= searchSqr)
                {
                    // A null condition group means there is no extra condition.
                    if(t.WCGBothConditionGroupObj == null || WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_caster,actor,t.WCGBothConditionGroupObj,_timeline))
                    {
                        actorList.Add(actor);
                    }
                }
            }

            // Actors are sorted with the DIS_FAR comparison against the point, so the push order
            // depends on each actor's distance from it.
            WCGCommon.sortAscList<WCGActorLogic>(actorList, WCGSingleton<WCGSortConditionDealMgr>.instance.GetComparison(EWCGSortCondition.DIS_FAR, _targetPos), 10);

            WCGFloatValue outMoveDis= new WCGFloatValue();
            for (int index = 0; index < actorList.Count; index++)
            {
                // The pushed position can be null when no place is found. outMoveDis reports how
                // far the actor will move.
                DLMapPos pos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.CenterPushActorDisFromCenter(_AWCGGStageBattle.instance.BattleMgr.Map, _targetPos, actorList[index], t.moveWeight, t.moveDistance, t.maxMovDis, pointList, out outMoveDis);

                if (object.ReferenceEquals(null,pos))
                {
                    continue;
                }

                // Knock duration is the distance times 1000 divided by moveSpeed. For example, a
                // distance of 3 at speed 6 gives 500.
                actorList[index].KnockTo(pos, pointList, outMoveDis.v * 1000 / t.moveSpeed, _timeline);
            }
        }
        finally
        {
            // Every borrowed list is returned here, whether the loop finished or threw.
            _battleMgr.pushBackPointList(pointList);
            _battleMgr.pushBackActorList(cacheActorList);
            _battleMgr.pushBackActorList(actorList);
        }

    }
}
