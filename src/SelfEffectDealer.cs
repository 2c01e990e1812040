/*
 * Applies the trigger's single effect to the actor that fired the trigger, using the shared effect
 * dealer singleton.
 */
using UnityEngine;

public class SelfEffectDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SELF_EFFECT;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSelfEffect trigger = _trigger as WCGAITriggerSelfEffect;
        // The actor is passed as both source and target, so the effect lands on itself. The three
        // flags and the null argument are fixed values.
        WCGSingleton<WCGEffectDealerMgr>.instance.DealEffect(_actor, _actor, trigger.EffectInfo, false, false, true,null, _deep, _timeline);
    }
}
