/*
 * Tutorial effect that requests an unlock change for one summon stone. It finds the stone by the
 * effect's summonId, then sends the stone's Pos, not its id, to ReqChgUnlock.
 */
using UnityEngine;

public class TutorialEffClientStartSummonBookDeal : WCGTutorialEffectDealer {

    public TutorialEffClientStartSummonBookDeal() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.C_START_SUMMON_BOOK; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline) {
        WCGTutorialEffectStartSummonBook effectInfo = _effectInfo as WCGTutorialEffectStartSummonBook;

        SummonStoneStateInfo summonInfo = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfo(effectInfo.summonId);
        // An unknown summonId logs an error and ends the effect without sending any request.
        if (summonInfo == null) {
            Debug.LogError("找不到summonId = " + effectInfo.summonId + "的数据");
            return;
        }

        WCGSingleton<SummonStoneMgr>.instance.ReqChgUnlock(summonInfo.Pos);
    }
}
