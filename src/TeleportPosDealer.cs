/*
 * Teleports the effect target to a point moveDis short of a fixed configured position, along the
 * line from its current center. There is no radius adjustment. PushActor must accept the
 * destination at moveWeight and fill a pooled path before TeleportTo runs with knockMoveTimeMS.
 */
using UnityEngine;

/// <summary>
/// 传送到指定点。
/// </summary>
public class TeleportPosDealer : EffectDealer
{
    public TeleportPosDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.TELEPORT_POS;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        if (null == _effectTarget)
        {
            return;
        }
        WCGEffectTeleportPos effect = _effectInfo as WCGEffectTeleportPos;

        if (null == _effectTarget)
        {
            return;
        }

        DLMapPos cPos = _effectTarget.CenterPos;
        DLMapPos tPos = effect.targetPos;

        WCGFloatValue x = new WCGFloatValue(tPos.x - cPos.x);
        WCGFloatValue z = new WCGFloatValue(tPos.z - cPos.z);
        DLMapPos newPos = new DLMapPos();
        // Coincident positions give no direction, so the target lands exactly on targetPos and no
        // division by zero distance happens.
        if (x.v == 0 && z.v == 0)
        {
            newPos.set(tPos);
        }
        else
        {
            WCGFloatValue scale;
            WCGFloatValue dis = DLMapPos.Distance(cPos, tPos);
            // For example, moving from (0,0) toward (50,0) with moveDis 10 gives a scale of 50 *
            // 10 / 50 = 10, so new x is 40. A moveDis of 0 lands exactly on targetPos, and a
            // negative moveDis lands past it.
            scale = x.mul(effect.moveDis).div(dis.v);
            newPos.x = tPos.x - scale.iV;
            scale = z.mul(effect.moveDis).div(dis.v);
            newPos.z = tPos.z - scale.iV;
        }

        var pointList = _battleMgr.popNewPointList();
        try
        {
            // A rejected push clears the path and leaves the actor where it is. The pooled list is
            // still returned in the finally block.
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
