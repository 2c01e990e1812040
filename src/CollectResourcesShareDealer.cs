/// <summary>
/// CollectResourcesShareDealer
/// 
/// 功能：采集资源 - 共享资源
/// </summary>
public class CollectResourcesShareDealer : EffectDealer
{
    public CollectResourcesShareDealer()
    { 
        
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.COLL_RES_SHARE; }
    }


    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, 
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectCollectResourcesShare effectInfo = _effectInfo as WCGEffectCollectResourcesShare;

        // This raw amount is passed unchanged to every team's collectRes; there is no clamp, bonus
        // or waste step in this dealer.
        long collectNum = effectInfo.Number + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target,
            effectInfo.NumberVariable, _variableInfo, _timeline);

        // The value returned by collectRes is what the tip shows. The source record below logs the
        // requested collectNum instead.
        long sucNumber = effectTarget.BelongTeam.collectRes(effectInfo.ResourceType, collectNum, _timeline);
        if (effectTarget.ActorView != null)
        {
            effectTarget.ActorView.showResourceInfo(EWCGResourceTipType.ADD, effectInfo.ResourceType, (int)sucNumber, _timeline);
        }
        effectTarget.BelongTeam.DataAnalysisMgr.addResourceSourceData(effectInfo.ResourceType, collectNum, WCGResourceSourcesType.COLLECT_SHARE);

        // 共享添加资源
        WCGBattleTeam shareTeam = null;
        // Each sharing team runs its own collectRes with the same requested collectNum. An empty
        // shareaResTeamList limits the effect to the target's team.
        for (int i = 0; i < effectTarget.BelongTeam.shareaResTeamList.Count; i++)
        {
            shareTeam = effectTarget.BelongTeam.shareaResTeamList[i];

            sucNumber = shareTeam.collectRes(effectInfo.ResourceType, collectNum, _timeline);
            if (effectTarget.ActorView != null)
            {
                // Tips for sharing teams still appear on the collecting actor's view; the call is
                // given shareTeam so each tip belongs to the team that collected.
                effectTarget.ActorView.showResourceInfo(shareTeam,EWCGResourceTipType.ADD, effectInfo.ResourceType, (int)sucNumber, _timeline);
            }
            shareTeam.DataAnalysisMgr.addResourceSourceData(effectInfo.ResourceType, collectNum, WCGResourceSourcesType.COLLECT_SHARE);
        }
    }
}
