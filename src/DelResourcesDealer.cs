/// <summary>
/// Removes Number plus its variable term of one resource type from the target's team through
/// ResourceMgr. There is no lower clamp, and unlike the add dealers it shows no tip and writes no
/// statistics.
/// </summary>
public class DelResourcesDealer : EffectDealer
{
    public DelResourcesDealer()
    {

    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.DEL_RES; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget,
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectDelResources effectInfo = _effectInfo as WCGEffectDelResources;

        long removeNum = effectInfo.Number + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _caster, _target, effectInfo.NumberVariable, _variableInfo, _timeline);

        effectTarget.BelongTeam.ResourceMgr.RemoveResources(effectInfo.ResourceType, removeNum, _timeline);
    }
}
