/// <summary>
/// DamageSpecialDealer
/// </summary>
public class DamageSpecialDealer : EffectDealer
{
    public DamageSpecialDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.DMG_S; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit,
        bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectDmgSpecial effectInfo = _effectInfo as WCGEffectDmgSpecial;


        // Damage is BaseValue plus attack times AttRate divided by WCG_P_W, plus pow times PowRate
        // divided by WCG_P_W, plus the variable term, with each division truncating. For example,
        // attack 200 with an AttRate of half of WCG_P_W adds 100. All scaling uses the caster's
        // stats.
        long _damage = effectInfo.BaseValue + _caster.attack * effectInfo.AttRate / WCGResRatioInfo.WCG_P_W
            + _caster.pow * effectInfo.PowRate / WCGResRatioInfo.WCG_P_W + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectInfo.VariableObj, _variableInfo, _timeline);
        // The incoming _crit, _dodge and _statistics flags are forwarded unchanged, so this dealer
        // makes no rolls of its own.
        effectTarget.Injured(_caster, _damage, effectInfo.DmgType, effectInfo.AtkType, true, false, _crit,
            _dodge, _statistics, _deep, _timeline);

        
    }

    
}
