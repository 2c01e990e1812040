/*
 * Puts a living effect target into a control state credited to the caster; a dead target is
 * skipped. The duration is the configured Duration plus the variable result cast to int. For
 * example, Duration 500 with a variable result of 200 passes 700 to Control.
 */
using UnityEngine;

/// <summary>
/// 中断角色技能
/// </summary>
public class InterruptDealer : EffectDealer
{
    public InterruptDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.INTERRUPT;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        if (effectTarget.IsDeath())
        {
            return;
        }
        WCGEffectInterrupt interrupt = _effectInfo as WCGEffectInterrupt;
        effectTarget.Control(_caster, interrupt.State, interrupt.Duration + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, interrupt.VariableObj, _variableInfo, _timeline), _timeline);
    }
}
