/*
 * Removes skill energy from a living effect target and credits the removal to the caster. Dead
 * targets are skipped.
 */
using UnityEngine;

/// <summary>
/// 减少技能能量
/// </summary>
public class RemoveSpDealer : EffectDealer
{
    public RemoveSpDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.RMV_SP;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        if (effectTarget.IsDeath())
        {
            return;
        }
        WCGEffectRemoveSP removeSp = _effectInfo as WCGEffectRemoveSP;
        // The amount is BasicValue + MaxSP * Rate / 10000 + the variable result, with Rate in
        // parts per ten thousand. For example, base 10, MaxSP 1000, Rate 2500 and a variable
        // result of 0 give 10 + 250 = 260. Multiplying before dividing keeps small rates from
        // truncating to zero.
        long iValue = removeSp.BasicValue + effectTarget.valueMgr.MaxSP * removeSp.Rate / 10000 + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, removeSp.VariableObj, _variableInfo, _timeline);

        effectTarget.RemoveSp(_caster, iValue, _timeline);
    }
}
