/*
 * Tutorial effect that starts a payment for a recharge gift. It looks up the recharge goods info
 * by the effect's GiftID in the recharge shop manager. When the goods are found, it forwards their
 * configured prices, gem count, game goods id, name and SDK goods id to the SDK pay manager's buy.
 * The shop manager's onBuyCallBack is passed as the callback.
 */
using UnityEngine;

public class TutorialEffClientBuyGift : WCGTutorialEffectDealer {

    public TutorialEffClientBuyGift() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.C_BUY_GIFT; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, 
        WCGPlayerVariableVarInfo _varVariableInfo, 
        long _timeline) {
        WCGTutorialEffectClientBuyGift effectInfo = _effectInfo as WCGTutorialEffectClientBuyGift;

        LANRARIARechargeGoodsInfo rGoodsInfo = WCGSingleton<LANRARIARechargeShopMgr>.instance.getRechargeGoodsInfo(effectInfo.GiftID);
        if (rGoodsInfo != null) {
            WCGSingleton<WCGSDKAPIPayMgr>.instance.buy(
                rGoodsInfo.goodsInfoCfg.rmbMoney, 
                rGoodsInfo.goodsInfoCfg.usMoney, 
                rGoodsInfo.goodsInfoCfg.gem_count.ToString(), 
                rGoodsInfo.goodsInfoCfg.game_goods_id.ToString(), 
                rGoodsInfo.goodsInfoCfg.goods_name, 
                rGoodsInfo.goodsInfoCfg.sdkGoodsId,
                string.Empty,
                WCGSingleton<LANRARIARechargeShopMgr>.instance.onBuyCallBack);
        } else {
            // A missing gift only logs an error; no purchase is started.
            Debug.LogError("Can not find good: " + effectInfo.GiftID);
        }
    }

}
