/*
 * Forces the effect target to perform an AI action, driven by the caster's AI. On first use the
 * action is parsed from ActionString and stored on the effect config through SetAction, so later
 * runs reuse it. A parse that leaves AIAction null does nothing.
 */
using UnityEngine;

/// <summary>
/// 强制使用某个行为处理
/// </summary>
public class UseActionDealer : EffectDealer
{
    public UseActionDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.FORCE_ACTION;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectForceAction forceAction = _effectInfo as WCGEffectForceAction;

        // Any AIAction that is not a _AWCGBasicAIAction also becomes null here, which triggers a
        // reparse from ActionString.
        _AWCGBasicAIAction action = forceAction.AIAction as _AWCGBasicAIAction;
        if (action == null)
        {
            forceAction.SetAction(_AWCGBasicAIAction.readAIAction(forceAction.ActionString));
            if (forceAction.AIAction == null)
            {
                return;
            }
            action = forceAction.AIAction as _AWCGBasicAIAction;
        }

        // The effect target is wrapped as the action's target info, and the caster's AI is passed
        // to run it, with the same depth and timeline.
        action.dealAction(new WCGAITarInfoInstance(effectTarget), _caster.AI, _deep, _timeline);
    }
}
