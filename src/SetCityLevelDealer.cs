/// <summary>
/// SetCityLevelDealer
/// 
/// 功能：设置城市 - 城市等级
/// </summary>
public class SetCityLevelDealer : EffectDealer
{
    public SetCityLevelDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SET_CITY_LV; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget,
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectSetCityLevel effectInfo = _effectInfo as WCGEffectSetCityLevel;

        // Despite its name, addValue is passed as-is, cast to int, to SetCityLevel. This dealer
        // never reads the team's current level.
        long addValue = effectInfo.BaseValue + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _caster, _target, effectInfo.ValueVariable, _variableInfo, _timeline);

        effectTarget.BelongTeam.SetCityLevel((int)addValue);
    }
}
