/*
 * Teleports the caster past a target point. It offsets the point further along the direction from
 * the caster toward it, checks that the caster can be pushed into that spot, and then teleports
 * the caster along the resulting path. A pooled point list holds the path and is returned in the
 * finally block.
 */
using System.Collections.Generic;

public class PosEffectTeleportDealer : WCGPosEffectDealer
{
    public PosEffectTeleportDealer()
        : base()
    {

    }

    public override EWCGPosEffectType effectType
    {
        get
        {
            return EWCGPosEffectType.TELEPORT;
        }
    }

    public override void DealPosEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, DLMapPos _targetPos, _AWCGPosEffectInfo _effectInfo, bool _statistics, WCGEffectVariableInfo _variableInfo,int _deep, long _timeline)
    {
        WCGPosEffectTeleport t = _effectInfo as WCGPosEffectTeleport;

        if(_caster == null)
        {
            return;
        }

        //传送逻辑 传送到 目标点 朝向 到投射物 的方向，距离为 60 的位置 （数据写死）
        DLMapPos srcPos = _caster.CenterPos;
        // The difference from the caster to the target gives the direction of the extra offset.
        int difX = _targetPos.x - srcPos.x;
        int difZ = _targetPos.z - srcPos.z;

        DLMapPos tarPos = new DLMapPos();

        // When the caster already stands on the point there is no direction, so the caster stays
        // where it is and the division below is avoided.
        if (difX == 0 && difZ == 0)
        {
            tarPos.set(srcPos);
        }
        else
        {
            // Each part is split by |difX|+|difZ|. Example: difX 3, difZ 1, moveDis 400 gives v = 300,
            // so x moves by 3.
            int v = difX * t.moveDis / (System.Math.Abs(difX) + System.Math.Abs(difZ));
            // Adding or subtracting 30 before dividing by 100 pushes the value away from zero
            // before truncation. For example, v = 170 gives (170 + 30) / 100 = 2 rather than 1,
            // and v = -170 gives -2.
            if (v > 0)
            {
                tarPos.x = _targetPos.x + (v + 30) / 100;
            }
            else
            {
                tarPos.x = _targetPos.x + (v - 30) / 100;
            }

            // The z part uses the same split and the same rounding.
            v = difZ * t.moveDis / (System.Math.Abs(difX) + System.Math.Abs(difZ));
            if (v > 0)
            {
                tarPos.z = _targetPos.z + (v + 30) / 100;
            }
            else
            {
                tarPos.z = _targetPos.z + (v - 30) / 100;
            }
        }

        List<WCGPointInfo> pointList = _battleMgr.popNewPointList();
        try
        {
            //下面这个方法 不会去pop 一个新的 WCGPointInfo 出来 所以需要自己维护队列
            if (!WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.PushActor(_battleMgr.Map, _caster, t.moveWeight, tarPos, DLMapPos.zero, pointList))
            {
                // A failed push clears any partly filled path before the list goes back to the
                // pool.
                pointList.Clear();
                return;
            }
            // The teleport follows the path in pointList over knockMoveTimeMS.
            _caster.TeleportTo(tarPos, pointList, t.knockMoveTimeMS, _timeline);
        }
        finally
	    {
            _battleMgr.pushBackPointList(pointList);
        }
	}
}
