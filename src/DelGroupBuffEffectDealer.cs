/// <summary>
/// DelGroupBuffEffectDealer
/// </summary>
public class DelGroupBuffEffectDealer : EffectDealer
{
    public DelGroupBuffEffectDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.DEL_G_BUF; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // A dead target keeps its buffs; the method returns before the config is cast.
        if (effectTarget.IsDeath())
        {
            return;
        }

        WCGEffectDelGroupBuff effectInfo = _effectInfo as WCGEffectDelGroupBuff;

        long bufID = 0;
        // Although the variable is named bufID, the values are buff group ids passed to
        // removeBuffByGroupId. An empty BuffGroupIdList removes nothing.
        for (int i = 0; i < effectInfo.BuffGroupIdList.Count; i++)
        {
            bufID = effectInfo.BuffGroupIdList[i];

            effectTarget.BuffMgr.removeBuffByGroupId(bufID, _deep, _timeline);
        }
    }
}
