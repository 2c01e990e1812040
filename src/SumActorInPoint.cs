/*
 * Summons a unit for a team at a named map point shifted by computed offsets. The team is found by
 * group ID, the point is looked up on the team's map, X and Z offsets come from variable formulas,
 * and the unit is created through the battle manager.
 */
using UnityEngine;
/// <summary>
/// 召唤角色在点处
/// </summary>
public class SumActorInPoint : AITriggerDealer 
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SUM_T_POINT;
        }
    }
    /// <summary>
    /// 处理触发
    /// </summary>
    /// <param name="_actor">角色</param>
    /// <param name="_trigger">触发器</param>
    /// <param name="_variableInfo">变量</param>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSumActorInPoint trigger = _trigger as WCGAITriggerSumActorInPoint;
        
        // The team is looked up through the global stage battle by the trigger's group ID, not
        // taken from the actor, so an actor can summon for another team.
        WCGBattleTeam team = _AWCGGStageBattle.instance.BattleMgr.GetTeam(trigger.GroupId);
        // A missing team or race object ends the call silently, and nothing is created.
        if (team == null || team.RaceObj==null) return;

        WCGPointObj point = team.BattleMgr.MapRef.getPoint(trigger.PointId);
        // An unknown point ID is logged as an error and nothing is summoned.
        if (point == null)
        {
            Debug.LogError("Can not find point for Id: " + trigger.PointId);
            return;
        }

        // Each offset is converted to an int and added to the point's coordinate. For example, a
        // point at x 100 with an X formula giving 20 spawns at x 120.
        DLMapPos pos = new DLMapPos(point.pos.x + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, null, trigger.PosX, _variableInfo, _timeline)),
            point.pos.z + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, null, trigger.PosZ, _variableInfo, _timeline)));

        // The skin ID falls back to 0 when the team has no player.
        team.BattleMgr.createTeamUnity(team,trigger.UnitType,trigger.ActorID,trigger.Level,team == null || team.Player == null? 0 : team.Player.getActorSkinID(trigger.ActorID),null, trigger.initState,pos,_deep, _timeline);
    }
}
