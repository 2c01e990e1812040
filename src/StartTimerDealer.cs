/*
 * Starts a named timer for the actor. The timer runs now when it has no delay, and is otherwise
 * queued on the battle manager as a command.
 */
using UnityEngine;

public class StartTimerDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.START_TIMER;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggeStartTimer trigger = _trigger as WCGAITriggeStartTimer;
        // The due time is the current timeline plus the delay, so timeline 1000 with DelayMS 250
        // makes the command due at 1250.
        TimerAICommand newCmd = new TimerAICommand(_actor.Sid, trigger.TimerID, _timeline + trigger.DelayMS);
        // A zero or negative delay runs the command immediately with its own timeline. A positive
        // delay hands it to the battle manager's command queue.
        if (trigger.DelayMS <= 0)
        {
            newCmd.Do(_actor.BelongTeam.BattleMgr, newCmd.Timeline);
        }
        else
        {
            _actor.BelongTeam.BattleMgr.AddCommand(newCmd, _timeline);
        }
    }
}
