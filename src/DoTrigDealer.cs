/*
 * Fires a configured AI decision trigger. The effect's aiTrigger goes to the AI trigger dealer
 * manager together with the current variable info, the effect target, the depth and the timeline.
 * Effect info of any other type makes the call do nothing, because the as-cast yields null.
 */
using UnityEngine;

/// <summary>
/// 触发决策触发器处理
/// </summary>
public class DoTrigDealer : EffectDealer
{
    public DoTrigDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.DO_TRIG;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectDoTrig effectTrig = _effectInfo as WCGEffectDoTrig;
        if (effectTrig == null)
        {
            return;
        }
        WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(effectTrig.aiTrigger, _variableInfo, _effectTarget, _deep, _timeline);
    }
}
