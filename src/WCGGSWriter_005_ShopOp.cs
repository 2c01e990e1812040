/*
 * Builds the client request objects for shop operations. Each static factory creates a new
 * request, copies its arguments in through the request's setters and returns it without sending
 * anything, so the caller decides when it goes out. The shop-type enum is cast to its integer
 * value on every request that takes a shop type.
 */
using UnityEngine;
using Common;
using OBLANOR;
using OBLANOR.p005_ShopOp;

/// <summary>
/// 封装C2GS沙箱敏感协议，模块5
/// C2GS:Shopping Op
/// </summary>
public static class WCGGSWriter_005_ShopOp {
	
	//__BEGIN__GEN_SERVICE_005_ShopOp_HERE__
    public static OBLANOR_005_001_ReqShopInfo make_005_001_ReqShopInfo(EWCGShopType _shopType, bool _isFull) {
        OBLANOR_005_001_ReqShopInfo obj_5001 = new OBLANOR_005_001_ReqShopInfo();
        obj_5001.setShopType((int)_shopType);
        obj_5001.setIsFull(_isFull);
        return obj_5001;
    }

    public static OBLANOR_005_002_ReqBuyGoods make_005_002_ReqBuyGoods(EWCGShopType _shopType, long _sid, int _buyNum) {
        OBLANOR_005_002_ReqBuyGoods obj_5002 = new OBLANOR_005_002_ReqBuyGoods();
        obj_5002.setShopType((int)_shopType);
        obj_5002.setSId(_sid);
        obj_5002.setBuyNum(_buyNum);
        return obj_5002;
    }

    public static OBLANOR_005_003_ReqBuyServerGoods make_005_003_ReqBuyServerGoods(EWCGShopType _shopType, long _sid) {
        OBLANOR_005_003_ReqBuyServerGoods obj_5003 = new OBLANOR_005_003_ReqBuyServerGoods();
        obj_5003.setShopType((int)_shopType);
        obj_5003.setSId(_sid);
        return obj_5003;
    }

    /// <summary>
    /// Unlike the other three purchase requests, this one names no shop type. It is keyed by a
    /// serial and a goods id instead, plus the count to buy.
    /// </summary>
    public static OBLANOR_005_004_ReqBuyCommGoods make_005_004_ReqBuyCommGoods(long _serial, long _goodsId, int _buyNum) {
        OBLANOR_005_004_ReqBuyCommGoods obj_5004 = new OBLANOR_005_004_ReqBuyCommGoods();
        obj_5004.setSerial(_serial);
        obj_5004.setGoodsId(_goodsId);
        obj_5004.setBuyNum(_buyNum);
        return obj_5004;
    }

	//__END__GEN_SERVICE_005_ShopOp_HERE__
}// end of WCGGSWriter_005_ShopOp
