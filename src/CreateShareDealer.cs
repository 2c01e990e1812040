/*
 * Spawns count copies of one configured actor for the effect target's team, or for its camp's
 * shared team when the team has camp info. The spawn point and level come from config values plus
 * variable results computed against the caster and target. Buildings and actors that ignore
 * collision are placed at the exact point. Every other actor goes to a free cell found by the map
 * expand-field dealer, and a failed search stops the loop.
 */
using UnityEngine;

/// <summary>
/// 传送门召唤单人单位处理器
/// </summary>
public class CreateShareDealer : EffectDealer
{
    public CreateShareDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.CREATE_SHARE;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // When campInfo exists, its ShareTeam replaces the target's own team. A null ShareTeam
        // then ends the effect with nothing created.
        WCGBattleTeam realTeam = effectTarget.BelongTeam;
        if (effectTarget.BelongTeam.campInfo != null)
        {
            realTeam = effectTarget.BelongTeam.campInfo.ShareTeam;
        }
        if (realTeam == null)
        {
            return;
        }

        WCGEffectCreateShare effect = _effectInfo as WCGEffectCreateShare;
        // Both coordinates are variable results converted with DLCommon.toInt, and no base point
        // is added, so the result is an absolute map position.
        DLMapPos summonPos = new DLMapPos(DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.PosX, _variableInfo, _timeline)),
                                          DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.PosZ, _variableInfo, _timeline)));
        // The level is the config base plus the variable result cast to int; for example, Level 3
        // with a variable result of 2 gives level 5.
        int level = effect.Level + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effect.LevelVariable, _variableInfo, _timeline);

        WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(effect.ActorID);
        if (null == actorRef)
        {
            Debug.LogError("配置角色不存在 id: " + effect.ActorID);
            return;
        }

        // A count of zero or less creates nothing. Actors created earlier in the loop stay in
        // place if a later empty-point search fails.
        for (int i = 0; i < effect.count; ++i)
        {
            if (actorRef.actor_type == EWCGActorType.BUILDING || actorRef.ignore_collide)
            {
                realTeam.BattleMgr.CreateActor(summonPos, realTeam, actorRef, level, 0, null, EWCGActorOpState.DEFENCE, _deep, _timeline);
            }
            else
            {
                // The search runs again on each iteration from the same summonPos, so each copy
                // that needs collision gets its own free cell.
                DLMapPos pos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(realTeam.BattleMgr.Map, summonPos.x, summonPos.z, actorRef.move_type, -1, -1);
                if (object.ReferenceEquals(null, pos))
                {
                    Debug.LogError("Get Empty Point Err! pos: " + summonPos);
                    return;
                }
                realTeam.BattleMgr.CreateActor(pos, realTeam, actorRef, level, 0, null, EWCGActorOpState.DEFENCE, _deep, _timeline);
            }
        }
    }
}
