/*
 * Starts an actor operation from an AI trigger. It builds an operation command from the actor's
 * Sid and the trigger's operation ID.
 */
using UnityEngine;

public class StartOperationDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.START_OP;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerStartOperation trigger = _trigger as WCGAITriggerStartOperation;
        // The command is created and run at once on the battle manager, not queued, with the
        // current timeline as its start.
        Actor3DOperationCommand newCmd = new Actor3DOperationCommand(_timeline, _actor.Sid, trigger.OpId);
        newCmd.Do(_actor.BelongTeam.BattleMgr, _timeline);
    }
}
