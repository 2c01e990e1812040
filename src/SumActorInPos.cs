/*
 * Summons a unit for a team at a fixed map position from the trigger. Each coordinate is shifted
 * by an offset computed from a variable formula, and the unit is then created through the battle
 * manager.
 */
using UnityEngine;
/// <summary>
/// 召唤角色在坐标
/// </summary>
public class SumActorInPos : AITriggerDealer 
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType       
    {
        get
        {
            return EWCGAITriggerType.SUM_T_POS;
        }
    }
    /// <summary>
    /// 处理触发
    /// </summary>
    /// <param name="_actor">角色</param>
    /// <param name="_trigger">触发器</param>
    /// <param name="_variableInfo">变量</param>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo ,int _deep, long _timeline)
    {
        WCGAITriggerSumActorInPos trigger = _trigger as WCGAITriggerSumActorInPos;
        
        // The team comes from the global stage battle by group ID, not from the actor's own team.
        WCGBattleTeam team = _AWCGGStageBattle.instance.BattleMgr.GetTeam(trigger.GroupId);
        // Without a team or its race object, nothing is summoned.
        if(team==null || team.RaceObj==null) return;

        // The base position is the trigger's fixed PosX/PosZ, and each formula result is converted
        // to an int and added. For example, PosX 300 plus 20 gives 320.
        DLMapPos pos = new DLMapPos(trigger.PosX + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, null, trigger.PosXV, _variableInfo, _timeline)),
            trigger.PosZ + DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, null, trigger.PosZV, _variableInfo, _timeline)));

        // The skin ID is 0 when the team has no player.
        team.BattleMgr.createTeamUnity(team,trigger.UnitType,trigger.ActorID,trigger.Level, team == null || team.Player == null?0: team.Player.getActorSkinID(trigger.ActorID),null, trigger.initState, pos,_deep, _timeline);
    }
}
