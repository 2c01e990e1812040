/// <summary>
/// SummonEffectDeal
/// 
/// 功能：召唤效果
/// </summary>
public class SummonEffectDeal : EffectDealer
{
    public SummonEffectDeal()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SUMMON; }
    }


    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, 
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectSummon effectInfo = _effectInfo as WCGEffectSummon;


        // Both coordinates are config variables evaluated for this caster and target and narrowed
        // by DLCommon.toInt. They are used as the position directly, with no base point added.
        DLMapPos pos = new DLMapPos(
            DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _caster, _target, effectInfo.PosX, _variableInfo, _timeline)),
            DLCommon.toInt(WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _caster, _target, effectInfo.PosZ, _variableInfo, _timeline)));

        // The level is the configured Level plus the variable term, truncated to int.
        int level = effectInfo.Level + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(
            _caster, _target, effectInfo.LevelVariable, _variableInfo, _timeline);

        // The skin id is 0 when the target has no team or its team has no Player; otherwise the
        // Player supplies the skin for ActorID. The unit joins effectTarget's team and always
        // starts in DEFENCE.
        _battleMgr.createTeamUnity(effectTarget.BelongTeam, effectInfo.UnitType, effectInfo.ActorID, level,
            effectTarget.BelongTeam == null || effectTarget.BelongTeam.Player == null ? 0: effectTarget.BelongTeam.Player.getActorSkinID(effectInfo.ActorID), 
            effectTarget, EWCGActorOpState.DEFENCE, pos, _deep, _timeline);
    }

    
}
