/*
 * Sets the effect target's skill energy to BasicValue + Rate * MaxSP / 10000 + the variable
 * result, credited to the caster. Rate is in parts per ten thousand. For example, base 20, Rate
 * 1000 and MaxSP 500 with a variable result of 0 give 20 + 50 = 70.
 */
using UnityEngine;

/// <summary>
/// 设定技能能量
/// </summary>
public class SetSPDealer : EffectDealer
{
    public SetSPDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SET_SP;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectSetSP setSP = _effectInfo as WCGEffectSetSP;
        effectTarget.SetSP(_caster, setSP.BasicValue + setSP.Rate * effectTarget.valueMgr.MaxSP / 10000 + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, setSP.VariableObj, _variableInfo, _timeline), _timeline);
    }
}
