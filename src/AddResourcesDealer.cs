/// <summary>
/// Two effect handlers that grant resources to the target's team. Each one adds Number to the
/// result of its NumberVariable and raises the total to at least 1. It adds that amount through the
/// team's ResourceMgr, shows a tip on an actor picked by showTipTarget if that actor has a view,
/// and records statistics in DataAnalysisMgr. AddShareResourcesDealer then repeats the grant, the
/// statistics and the tip for every team in the target team's shareaResTeamList. Each of those
/// teams receives the same amount, not a split of it.
/// </summary>
public class AddResourcesDealer : EffectDealer
{
    public AddResourcesDealer()
    {

    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_RES; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget,
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectAddResources effectInfo = _effectInfo as WCGEffectAddResources;

        // The amount is the configured Number plus the variable term for this caster and target.
        // For example, Number 5 with a variable result of -8 gives -3, which the clamp below
        // raises to 1.
        long addNum = effectInfo.Number + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, 
            effectInfo.NumberVariable, _variableInfo, _timeline);
        // This clamp means the effect never grants zero or a negative amount, however low the
        // variable term drives the sum.
        if (addNum < 1)
        {
            addNum = 1;
        }

        // The tip actor is resolved from the caster and target by the showTipTarget setting and
        // may be null. In that case the resource is still added, but no tip is shown.
        WCGActorLogic showTipTarget = WCGBattleCommon.GetTarget(_caster, _target, effectInfo.showTipTarget);
        // Resources go to effectTarget's team, which need not be the caster's team or the tip
        // actor's team.
        effectTarget.BelongTeam.ResourceMgr.AddResources(
            effectInfo.ResourceType, addNum, _timeline);
        if (showTipTarget != null && showTipTarget.ActorView != null)
        {
            // The narrowing (int) cast affects only the number passed to the tip; the full long
            // amount has already been added.
            showTipTarget.ActorView.showResourceInfo(effectTarget.BelongTeam, effectInfo.tipType, effectInfo.ResourceType, (int)addNum, _timeline);
        }

        // The creep resource tally is written only when the effect is flagged isStatic and this is
        // not a _statistics pass. The resource source record below is written in every case.
        if (!_statistics && effectInfo.isStatic)
        {
            effectTarget.BelongTeam.DataAnalysisMgr.addGetCreepsResNum(effectInfo.ResourceType, addNum);
        }

        effectTarget.BelongTeam.DataAnalysisMgr.addResourceSourceData(effectInfo.ResourceType, addNum, WCGResourceSourcesType.ADD_RES);
    }
}


public class AddShareResourcesDealer : EffectDealer
{
    public AddShareResourcesDealer()
    {

    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_SHARE_RES; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget,
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectAddShareResources effectInfo = _effectInfo as WCGEffectAddShareResources;

        // This is the same computation as AddResourcesDealer: Number plus the variable term,
        // clamped below to 1.
        long addNum = effectInfo.Number + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target,
            effectInfo.NumberVariable, _variableInfo, _timeline);
        if (addNum < 1)
        {
            addNum = 1;
        }

        // The tip actor is resolved once and reused inside the sharing loop, so the same actor
        // shows one tip per receiving team.
        WCGActorLogic showTipTarget = WCGBattleCommon.GetTarget(_caster, _target, effectInfo.showTipTarget);
        effectTarget.BelongTeam.ResourceMgr.AddResources(
            effectInfo.ResourceType, addNum, _timeline);
        if (showTipTarget != null && showTipTarget.ActorView != null)
        {
            showTipTarget.ActorView.showResourceInfo(effectTarget.BelongTeam, effectInfo.tipType, effectInfo.ResourceType, (int)addNum, _timeline);
        }

        if (!_statistics && effectInfo.isStatic)
        {
            effectTarget.BelongTeam.DataAnalysisMgr.addGetCreepsResNum(effectInfo.ResourceType, addNum);
        }

        effectTarget.BelongTeam.DataAnalysisMgr.addResourceSourceData(effectInfo.ResourceType, addNum, WCGResourceSourcesType.ADD_RES);

        // 共享添加资源
        WCGBattleTeam shareTeam = null;
        // Each team in shareaResTeamList gets the full addNum. For example, with two sharing teams
        // and addNum 10, three teams gain 10 each. An empty list leaves only the target team's
        // grant.
        for (int i = 0; i < effectTarget.BelongTeam.shareaResTeamList.Count; i++)
        {
            shareTeam = effectTarget.BelongTeam.shareaResTeamList[i];

            shareTeam.ResourceMgr.AddResources(
                effectInfo.ResourceType, addNum, _timeline);

            // Sharing teams follow the same rule as the target team: the creep tally is written
            // only for isStatic effects outside a _statistics pass.
            if (!_statistics && effectInfo.isStatic)
            {
                shareTeam.DataAnalysisMgr.addGetCreepsResNum(effectInfo.ResourceType, addNum);
            }

            shareTeam.DataAnalysisMgr.addResourceSourceData(effectInfo.ResourceType, addNum, WCGResourceSourcesType.ADD_RES);

            if (showTipTarget != null && showTipTarget.ActorView != null)
            {
                // The tip call receives shareTeam in place of effectTarget.BelongTeam, so each
                // sharing team gets its own tip.
                showTipTarget.ActorView.showResourceInfo(shareTeam, effectInfo.tipType, effectInfo.ResourceType, (int)addNum, _timeline);
            }
        }
    }
}
