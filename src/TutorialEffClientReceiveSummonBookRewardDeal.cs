/// <summary>
/// Tutorial effect that opens several summon stones. For each summon id in the effect's list, it
/// looks up the stone's state info in the summon stone manager. It then sends an open request for
/// that stone's Pos. An id with no state info is skipped, and the loop carries on.
/// </summary>
public class TutorialEffClientReceiveSummonBookRewardDeal : WCGTutorialEffectDealer {

    public TutorialEffClientReceiveSummonBookRewardDeal() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.C_RECEIVE_SUMMON_REWARD; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, 
        WCGPlayerVariableVarInfo _varVariableInfo, 
        long _timeline) {
        WCGTutorialEffectReceiveSummonBookReward effectInfo = _effectInfo as WCGTutorialEffectReceiveSummonBookReward;

        SummonStoneStateInfo summonInfo = null;
        for (int index = 0; index < effectInfo.summonIdList.Count; index++) {
            summonInfo = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfo(effectInfo.summonIdList[index]);
            if (summonInfo == null) { continue; }

            WCGSingleton<SummonStoneMgr>.instance.ReqOpenSummon(summonInfo.Pos);
        }
    }
}
