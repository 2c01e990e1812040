/*
 * Shared manager for the COMM shop type, created on first access to instance. On top of the
 * inherited shop logic it sends a common-goods purchase request with a serial, goods ID and count.
 */
using UnityEngine;

public class LANRARIACommShopMgr : LANRARIACommonShopMgr
{
    static LANRARIACommShopMgr _g_instance = null;

    public LANRARIACommShopMgr(EWCGShopType _shopType)
        :base( _shopType )
    {
    }

    public static LANRARIACommShopMgr instance {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new LANRARIACommShopMgr(EWCGShopType.COMM);
            }

            return _g_instance;
        }
    }

    public void sendReqBuyCommGoods(long _serial, long _goodsId, int _buyNum)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_005_ShopOp.make_005_004_ReqBuyCommGoods(_serial, _goodsId, _buyNum));
    }
}
