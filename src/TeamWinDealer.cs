/*
 * Declares the trigger's team ID the victor by calling Victory on the actor's battle manager.
 */
using UnityEngine;

public class TeamWinDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType 
    {
        get
        {
            return EWCGAITriggerType.TEAM_WIN;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // For any other trigger type the as-cast gives null, and reading TeamID would then throw.
        WCGAITriggerTeamWin trigger = _trigger as WCGAITriggerTeamWin;
        _actor.BelongTeam.BattleMgr.Victory(trigger.TeamID, _timeline);
    }
}
