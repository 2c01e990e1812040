/*
 * Lands the caster near the target point. It finds an expanded point that the caster can take,
 * given its move type and a weight, then knocks the caster there over a fixed time using a pooled
 * path list that is returned in finally.
 */
using System.Collections.Generic;

public class PosEffectTimeLandDeal : WCGPosEffectDealer
{
    public PosEffectTimeLandDeal()
        : base()
    {

    }

    public override EWCGPosEffectType effectType
    {
        get { return EWCGPosEffectType.TIME_LAND; }
    }

    public override void DealPosEffect(
		WCGBattleMgr _battleMgr,
		WCGActorLogic _caster,
		DLMapPos _targetPos, _AWCGPosEffectInfo _effectInfo,
		bool _statistics, WCGEffectVariableInfo _variableInfo, 
		int _deep, long _timeline
		)
    {
        WCGPosEffectTimeLand peTL = _effectInfo as WCGPosEffectTimeLand;

		// If no takeable point is found, the effect ends before any list is borrowed.
		DLMapPos tarPoint = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.
			tryGetTakeAbleExpandPoint
			(
			_battleMgr.Map, _targetPos.x, _targetPos.z, _caster.ActorRef.move_type, peTL.weight, -1
			);

        if (object.ReferenceEquals(null, tarPoint))
        {
            return;
        }


        List<WCGPointInfo> pointList = _battleMgr.popNewPointList();

        try
        {
            WCGFloatValue outMoveDis = new WCGFloatValue();
			// This call passes a move distance of 0 and int.MaxValue as the limit, unlike the
			// round-move effect, which passes configured values.
			DLMapPos pos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.
				CenterPushActorDisFromCenter
				(
				_AWCGGStageBattle.instance.BattleMgr.Map, tarPoint, _caster, peTL.weight, 0, int.MaxValue, pointList, out outMoveDis
				);

            // A null result means no push position, so the caster does not move.
            if (object.ReferenceEquals(null, pos))
            {
                return;
            }
            // The duration comes straight from moveTimeMS, not from the distance moved.
            _caster.KnockTo(pos, pointList, peTL.moveTimeMS, _timeline);
        }
        finally
        {
            _battleMgr.pushBackPointList(pointList);
        }
    }

}
