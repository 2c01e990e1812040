/// <summary>
/// Tutorial effect that confirms a summon shop purchase and closes the purchase windows. If goods
/// exist for the effect's shopGoodsRefId, it confirms them, passing a null argument. It then
/// force-closes the last queued buy-goods scene node and the last summon-shop confirm-buy node. The
/// windows are closed even when no goods were found.
/// </summary>
public class TutorialEffConfirmBuyGoods : WCGTutorialEffectDealer {

    public TutorialEffConfirmBuyGoods() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.CONFIRM_BUY_GOODS; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline) {
        WCGTutorialEffectTutorialConfirmBuyGoods effectInfo = _effectInfo as WCGTutorialEffectTutorialConfirmBuyGoods;

        LANRARIAShopGoodsInfo goodsInfo = LANRARIASummonShopMgr.instance.getShopGoodsInfoByGoodsId(effectInfo.shopGoodsRefId);
        if (goodsInfo != null) { goodsInfo.confirmBuy(null); }

        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGGUIAddSceneBuyGoods));
        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIAddQueueSummonShopConfirmBuy));
    }

}
