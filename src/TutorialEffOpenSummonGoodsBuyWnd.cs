/// <summary>
/// Tutorial effect that opens the summon shop confirm-buy window. It looks up the shop goods by the
/// effect's shopGoodsRefId. If they are found, it adds a new confirm-buy node built from them to
/// the GUI queue manager; otherwise it does nothing.
/// </summary>
public class TutorialEffOpenSummonGoodsBuyWnd : WCGTutorialEffectDealer {

    public TutorialEffOpenSummonGoodsBuyWnd() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.OPEN_SUMMON_GOODS_BUY; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {
        WCGTutorialEffectTutorialOpenSummonGoodsBuy effectInfo = _effectInfo as WCGTutorialEffectTutorialOpenSummonGoodsBuy;

        LANRARIAShopGoodsInfo goodsInfo = LANRARIASummonShopMgr.instance.getShopGoodsInfoByGoodsId(effectInfo.shopGoodsRefId);
        if (goodsInfo == null) { return; }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueSummonShopConfirmBuy(goodsInfo));
    }

}
