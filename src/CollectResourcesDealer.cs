/// <summary>
/// Adds collected resources to the target's team. A team collect bonus is applied first for GOLD
/// and ROUGH, then a waste share set by PopulationResRewardPer is removed. Only the remainder is
/// added, logged as a COLLECT source and shown as a tip over the collecting actor; the removed part
/// is logged as waste. Unlike the add dealers, the amount is not clamped to a minimum.
/// </summary>
public class CollectResourcesDealer : EffectDealer
{
    public CollectResourcesDealer()
    {

    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.COLL_RES; }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget,
        _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectCollectResources effectInfo = _effectInfo as WCGEffectCollectResources;

        long collectNum = effectInfo.Number + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target,
            effectInfo.NumberVariable, _variableInfo, _timeline);

        // 采集资源(魔晶，赤晶)增加万分比加成
        long addPer = 0;
        // Only GOLD and ROUGH get a bonus; any other type keeps addPer at 0.
        if (effectInfo.ResourceType == EWCGResouceType.GOLD)
        {
            addPer = effectTarget.BelongTeam.GetProperty(EWCGTeamPropertyType.COLLECT_PER);
        }
        else if (effectInfo.ResourceType == EWCGResouceType.ROUGH)
        {
            addPer = effectTarget.BelongTeam.GetProperty(EWCGTeamPropertyType.ROUGH_COLLECT_PER);
        }

        // The bonus is added on top of WCG_P_W, with truncating division. For example, 100
        // collected with a COLLECT_PER of a fifth of WCG_P_W becomes 120.
        collectNum = collectNum * (WCGResRatioInfo.WCG_P_W + addPer) / WCGResRatioInfo.WCG_P_W;
        // 因为国家攻坚战采集资源（魔晶，赤晶，粗晶）的等级带来的资源浪费
        long gwasteNum =  collectNum * (WCGResRatioInfo.WCG_P_W - effectTarget.BelongTeam.PopulationResRewardPer) / WCGResRatioInfo.WCG_P_W;
        // The waste is the share of collectNum above PopulationResRewardPer, so the kept amount is
        // roughly collectNum times PopulationResRewardPer divided by WCG_P_W. For example, 120
        // with a reward value of three quarters of WCG_P_W wastes 30 and keeps 90.
        collectNum = collectNum - gwasteNum; 

        effectTarget.BelongTeam.ResourceMgr.AddResources(
            effectInfo.ResourceType, collectNum, _timeline);
        // The waste is logged separately, and only the kept amount is recorded as the COLLECT
        // source and shown in the tip.
        effectTarget.BelongTeam.DataAnalysisMgr.addWasteResData(effectInfo.ResourceType, gwasteNum);
        effectTarget.BelongTeam.DataAnalysisMgr.addResourceSourceData(effectInfo.ResourceType, collectNum, WCGResourceSourcesType.COLLECT);

        if (effectTarget.ActorView != null)
        {
            effectTarget.ActorView.showResourceInfo(EWCGResourceTipType.ADD, effectInfo.ResourceType, (int)collectNum, _timeline);
        }
    }
}
