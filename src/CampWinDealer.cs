/*
 * Declares one camp the winner. It passes the trigger's camp ID and the timeline to the battle
 * manager of the actor's team.
 */
using UnityEngine;

public class CampWinDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.CAMP_WIN;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // For any other trigger type the as-cast gives null, and reading CampID on the next line
        // would then throw.
        WCGAITriggerCampWin trigger = _trigger as WCGAITriggerCampWin;
        _actor.BelongTeam.BattleMgr.campWin(trigger.CampID, _timeline);
    }
}
