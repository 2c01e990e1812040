/// <summary>
/// DelBuffEffectDealer
/// </summary>
public class DelBuffEffectDealer : EffectDealer
{
    public DelBuffEffectDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.DEL_BUF; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // Buffs are not removed from a dead target; the method returns before reading the config.
        if (effectTarget.IsDeath())
        {
            return;
        }

        WCGEffectDelBuff effectInfo = _effectInfo as WCGEffectDelBuff;

        long bufID = 0;
        // Ids are removed one at a time in list order; an empty BuffIdList removes nothing.
        for (int i = 0; i < effectInfo.BuffIdList.Count; i++)
        {
            bufID = effectInfo.BuffIdList[i];

            effectTarget.BuffMgr.removeBuffByID(bufID, _deep, _timeline);
        }
    }
}
