/*
 * Summons an actor near a target point for the caster's team. The actor reference is looked up by
 * id. Buildings and actors that ignore collision spawn at the offset point itself, while other
 * actors are placed at the nearest passable empty point around it. Both paths create the actor in
 * the DEFENCE op state with the caster, level, depth and timeline.
 */
using UnityEngine;

public class PosEffectSummonDealer : WCGPosEffectDealer
{
    public PosEffectSummonDealer()
        : base()
    {

    }

    public override EWCGPosEffectType effectType
    {
        get
        {
            return EWCGPosEffectType.SUMMON;
        }
    }

    public override void DealPosEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, DLMapPos _targetPos, _AWCGPosEffectInfo _effectInfo, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGPosEffectSummon t = _effectInfo as WCGPosEffectSummon;
        if (t == null)
        {
            return;
        }


        // An unknown actor id logs an error and summons nothing.
        WCGActorRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(t.ActorID);

        if(refObj == null)
        {
            Debug.LogError("配置角色不存在 id: " + t.ActorID);
            return;
        }

        // The summoned actor joins the caster's team.
        WCGBattleTeam team = _caster.BelongTeam;
        // Buildings and collision-ignoring actors spawn at the target point plus the X and Z
        // offsets, which are evaluated with the caster as both parties and converted with
        // DLCommon.toInt. No search for free space is done.
        if (refObj.actor_type == EWCGActorType.BUILDING || refObj.ignore_collide)
        {
            //防御塔、陷阱等 不需要考虑碰撞，并且所有的防御设施 没有大小差异所以 直接在 _targetPos为基础做偏移
            DLMapPos basePos = new DLMapPos(
                _targetPos.x + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _caster, t.PosX,_variableInfo,_timeline)),
                _targetPos.z + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _caster, t.PosZ, _variableInfo, _timeline)));

            // This overload receives the actor id, while the other branch passes the reference
            // that was already looked up.
            _battleMgr.CreateActor(basePos, team, t.ActorID, t.Level, 0, _caster, EWCGActorOpState.DEFENCE, _deep, _timeline);
        }
        else
        {
			// 受碰撞影响的议会
			DLMapPos basePos = new DLMapPos(
				_targetPos.x + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _caster, t.PosX, _variableInfo, _timeline)),
				_targetPos.z + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _caster, t.PosZ, _variableInfo, _timeline)));

			// Searches around the offset point for the nearest empty point that this actor's move
			// type can occupy.
			DLMapPos targetPos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(
				_battleMgr.Map, basePos.x, basePos.z, refObj.move_type);// 这里修改为在范围内找最近的可通行点
			// If no such point exists, an error is logged and the summon is skipped.
			if (object.ReferenceEquals(null, targetPos))
			{
				Debug.LogError("Get Empty Point Err! pos: " + basePos.ToString());
				return;
			}

			_battleMgr.CreateActor(targetPos, team, refObj, t.Level, 0, _caster, EWCGActorOpState.DEFENCE,_deep,_timeline);
        }

    }
}
