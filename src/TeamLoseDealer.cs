/*
 * Ends the battle as a defeat for the trigger's team ID by calling Defeat on the actor's battle
 * manager.
 */
using UnityEngine;

public class TeamLoseDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.TEAM_LOSE;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // For any other trigger type the as-cast gives null, and reading TeamID would then throw.
        WCGAITriggerTeamLose trigger = _trigger as WCGAITriggerTeamLose;
        _actor.BelongTeam.BattleMgr.Defeat(trigger.TeamID, _timeline);
    }
}
