/*
 * Runs the trigger's effect list directly, with the triggering actor as both the source and the
 * target context.
 */
using UnityEngine;

public class SelfTriggerDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SELF_TRIGGER;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSelfTrigger trigger = _trigger as WCGAITriggerSelfTrigger;
        // The target info is built from the actor alone, so every effect in the list is resolved
        // against that same actor.
        EffectCommand.directDealEffectList(_actor, new WCGAITarAllInfoInstance(_actor), trigger.EffectList, _deep, _timeline);
    }
}
