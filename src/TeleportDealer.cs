/*
 * Teleports the effect target to a spot on the line between it and a chosen actor, measured from
 * that actor. The destination is computed with WCGFloatValue arithmetic. The expand-field dealer's
 * PushActor must then accept it at moveWeight and fill a pooled path list. Only then does the
 * target teleport, taking knockMoveTimeMS.
 */
using UnityEngine;

/// <summary>
/// 传送处理。
/// </summary>
public class TeleportDealer : EffectDealer
{
    public TeleportDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.TELEPORT;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        if (null == _effectTarget)
        {
            return;
        }
        WCGEffectTeleport effect = _effectInfo as WCGEffectTeleport;

		WCGActorLogic target = WCGBattleCommon.GetTarget(_caster, _target, effect.teleportTargetType);
        if (_effectTarget == null || target == null)
        {
            return;
        }

        DLMapPos cPos = _effectTarget.CenterPos;
        DLMapPos tPos = target.CenterPos;
        // The target's radius is added to a positive moveDis and subtracted from a negative one,
        // so the offset always clears the target's body.
        int radius = (int)target.radius;

        WCGFloatValue x = new WCGFloatValue(tPos.x - cPos.x);
        WCGFloatValue z = new WCGFloatValue(tPos.z - cPos.z);
        DLMapPos newPos = new DLMapPos();
        // When both positions coincide there is no direction to follow, so the actor lands exactly
        // on the target, and no division by zero distance happens.
        if (x.v == 0 && z.v == 0)
        {
            newPos.set(tPos);
        }
        else
        {
            WCGFloatValue scale;
            WCGFloatValue dis = DLMapPos.Distance(cPos, tPos);
            if (effect.moveDis > 0)
            {
                // The offset on each axis is delta * (moveDis ± radius) / distance, subtracted
                // from the target's position. For example, with the actor at (0,0), the target at
                // (100,0), radius 10 and moveDis 20, the scale is 100 * 30 / 100 = 30, so new x is
                // 70. A moveDis of -20 gives a scale of -30 and new x of 130, beyond the target.
                scale = x.mul(effect.moveDis + radius).div(dis.v);
            }
            else
            {
                scale = x.mul(effect.moveDis - radius).div(dis.v);
            }
            newPos.x = tPos.x - scale.iV;
            if (effect.moveDis > 0)
            {
                scale = z.mul(effect.moveDis + radius).div(dis.v);
            }
            else
            {
                scale = z.mul(effect.moveDis - radius).div(dis.v);
            }
            newPos.z = tPos.z - scale.iV;
        }

        var pointList = _battleMgr.popNewPointList();
        try
        {
            // A rejected push clears the path and leaves the actor in place. The finally block
            // still returns the list.
            if (!WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.PushActor(_battleMgr.Map, _effectTarget, effect.moveWeight, newPos, DLMapPos.zero, pointList))
            {
                pointList.Clear();
                return;
            }
            _effectTarget.TeleportTo(newPos, pointList, effect.knockMoveTimeMS, _timeline);
        }
        finally
        {
            _battleMgr.pushBackPointList(pointList);
        }
    }
}
