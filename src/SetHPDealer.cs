/*
 * Sets the effect target's HP to BasicValue + Rate * MaxHP / 10000 + the variable result, credited
 * to the caster, passing depth and timeline. For example, base 0, Rate 5000 and MaxHP 2000 with a
 * variable result of 0 set HP to 1000.
 */
using UnityEngine;

/// <summary>
/// 设定生命值处理。
/// </summary>
public class SetHPDealer : EffectDealer
{
    public SetHPDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SET_HP;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectSetHP setHp = _effectInfo as WCGEffectSetHP;
        effectTarget.SetHP(_caster, setHp.BasicValue + setHp.Rate * effectTarget.valueMgr.MaxHP / 10000 + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, setHp.VariableObj, _variableInfo, _timeline), _deep, _timeline);
    }
}
