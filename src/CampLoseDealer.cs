/*
 * Ends the battle for one camp as a loss. It passes the trigger's camp ID and the current timeline
 * to the battle manager of the actor's team.
 */
using UnityEngine;

public class CampLoseDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.CAMP_LOSE;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // For any other trigger type the as-cast gives null, and reading CampID on the next line
        // would then throw.
        WCGAITriggerCampLose trigger = _trigger as WCGAITriggerCampLose;
        _actor.BelongTeam.BattleMgr.campLose(trigger.CampID, _timeline);
    }
}
