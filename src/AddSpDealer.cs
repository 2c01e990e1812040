/// <summary>
/// 增加SP
/// AddSpDealer
/// </summary>
public class AddSpDealer : EffectDealer
{
    public AddSpDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_SP; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit,
        bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // A dead target gets no SP; the method returns before the config is cast or any value is
        // computed.
        if (effectTarget.IsDeath())
        {
            return;
        }

        WCGEffectAddSP effectInfo = _effectInfo as WCGEffectAddSP;

        // The SP gain is BasicValue plus MaxSP times Rate divided by WCG_P_W, plus the variable
        // term, using truncating integer division. For example, BasicValue 10, MaxSP 200 and a
        // Rate of a quarter of WCG_P_W give 10 + 50 = 60 before the variable term. There is no
        // lower clamp, so a negative total is passed on as it is.
        long addValue = effectInfo.BasicValue
            + effectTarget.valueMgr.MaxSP * effectInfo.Rate / WCGResRatioInfo.WCG_P_W
            + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectInfo.VariableObj,
            _variableInfo, _timeline);


        effectTarget.AddSp(_caster, addValue, _timeline);

    }
}
