/// <summary>
/// DelTypeBuffEffectDealer
/// </summary>
public class DelTypeBuffEffectDealer : EffectDealer
{
    public DelTypeBuffEffectDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.DEL_T_BUF; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // A dead target keeps its buffs; the check comes before the config is read.
        if (effectTarget.IsDeath())
        {
            return;
        }

        WCGEffectDelTypeBuff effectInfo = _effectInfo as WCGEffectDelTypeBuff;

        // A single call clears by buff type, so there is no list to loop over, unlike the id and
        // group variants.
        effectTarget.BuffMgr.removeBuffByBuffType(effectInfo.BuffType, _deep, _timeline);


    }
}
