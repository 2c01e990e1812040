/// <summary>
/// SetBuffDealer
/// 
/// 功能：效果 - 设置状态
/// </summary>
public class SetBuffDealer : EffectDealer
{
    public SetBuffDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SET_BUF; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics,
        WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectSetBuff effectInfo = _effectInfo as WCGEffectSetBuff;

        // Duration and layer are each a config base plus a variable term cast to int. For example,
        // BuffTime 3000 with a variable result of 500 gives 3500.
        int _time = effectInfo.BuffTime + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectInfo.TimeVariable, _variableInfo, _timeline);
        int _layer = effectInfo.BuffLayer + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, effectInfo.LayerVariable, _variableInfo, _timeline);

        // Unlike the buff removal dealers, this one does not check IsDeath before applying the
        // buff.
        effectTarget.SetBuff(_caster, effectInfo.BuffID, _time, _layer, _deep, _timeline);
    }

    
}
