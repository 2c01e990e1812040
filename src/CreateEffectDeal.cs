/// <summary>
/// CreateEffectDeal
/// 
/// 功能：创建
/// </summary>
public class CreateEffectDeal : EffectDealer
{
    public CreateEffectDeal()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.CREATE; }
    }


    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, 
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectCreate effectInfo = _effectInfo as WCGEffectCreate;

        // Both coordinates are config variables evaluated for this caster and target and narrowed
        // with DLCommon.toInt. They are used directly as the position, with no offset added here.
        DLMapPos pos = new DLMapPos(
            DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _caster, _target, effectInfo.PosX, _variableInfo, _timeline)),
            DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _caster, _target, effectInfo.PosZ, _variableInfo, _timeline)));

        // The level is the configured Level plus the variable term, truncated to int.
        int level = effectInfo.Level + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _caster, _target, effectInfo.LevelVariable, _variableInfo, _timeline);

        // The unit joins effectTarget's team and always starts in the DEFENCE op state, with
        // effectTarget passed along. Unlike SummonEffectDeal, this call receives no skin id.
        _battleMgr.createTeamUnitByPath(effectTarget.BelongTeam, effectInfo.UnitType, effectInfo.ActorID, level, 
             effectTarget, EWCGActorOpState.DEFENCE, pos, _deep, _timeline);
    }

    
}
