/*
 * Carries out one of several special actions on the triggering actor, chosen by the trigger's
 * subtype: resetting to idle, dying, reinitialising child AI, drawing the stage, clearing the AI
 * target, or removal.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialDealer : AITriggerDealer
{
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SPECIAL;
        }
    }
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSpecial trigger = _trigger as WCGAITriggerSpecial;
        switch(trigger.Type)
        {
            case EWCGAITriggerSpecialType.STATE_IDLE:
                // The idle action state comes from a cache pool and is initialised for this actor
                // before the state machine is reset to it.
                IdleActionState idleState = WCGSingleton<WCGIdleActionStateCache>.instance.popItem();
                idleState.createInfo(_actor, _timeline);
                _actor.StateMechine.ResetToState(_actor, idleState);
                // The position machine is also put into an idle position at the actor's current
                // center, so movement stops along with the action state.
                _actor.PosMechine.EnterState(new IdlePosSate(_actor.CenterPos,_timeline), _timeline);
                break;
            case EWCGAITriggerSpecialType.DIE:
                // This guard keeps an actor that is already dead from dying again. The true flag
                // here, unlike the false one below, lets death fire its death triggers.
                if (!_actor.IsDeath())
                {
                    _actor.Die(_actor, true, _deep, _timeline);
                }
                break;
            case EWCGAITriggerSpecialType.REINIT_CHILD:
                // Both the card manager and the hero manager of the actor's team reinitialise
                // their child AI tied to this actor.
                _actor.BelongTeam.CardMgr.reinitChildAI(_actor, _timeline);
                _actor.BelongTeam.heroMgr.reinitChildAI(_actor, _timeline);
                break;
            case EWCGAITriggerSpecialType.DRAW_GAME:
                _actor.BelongTeam.BattleMgr.Stage.Draw(_timeline);
                break;
            case EWCGAITriggerSpecialType.RESET_AI_TAR:
                _actor.AI.resetLastTarget();
                break;
            case EWCGAITriggerSpecialType.REMOVE:
                _actor.Remove(_timeline);
                break;
            case EWCGAITriggerSpecialType.DIE_WOUT_T://死亡 但不触发死亡aitrigger
                if (!_actor.IsDeath())
                {
                    _actor.Die(_actor, false, _deep, _timeline);
                }
                break;
            // Any unlisted subtype is ignored without effect.
            default: break;
        }
    }
}
