/*
 * Handles shop replies and pushes: shop contents, purchase results, server-goods purchases that go
 * on to the payment SDK, operating-mall purchases, and updates to goods or the refresh icon. Each
 * class binds one ZALSALIO.p005_ShopOp message through the WCGSubDealer generic argument, and
 * every handler returns at once on a null message. Shop data is routed by casting the message's
 * shop type or id to EWCGShopType and asking LANRARIAShopProtocolMgr for that shop's
 * LANRARIACommonShopMgr. When no manager is returned, the message is dropped without feedback.
 */
using UnityEngine;

//trc032 获取商店信息 
public class WCGGSSubDealer_005_001_RetShopInfo : WCGSubDealer<ZALSALIO.p005_ShopOp.ZALSALIO_005_001_RetShopInfo>
{
	public WCGGSSubDealer_005_001_RetShopInfo()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p005_ShopOp.ZALSALIO_005_001_RetShopInfo _msg)
	{
		if(_msg == null)
		{
			return;
		}

		LANRARIACommonShopMgr _shopMgr = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr((EWCGShopType)_msg.getShopType());
		if(_shopMgr != null)
		{
			// getFlashIcon() becomes true only when it equals 1; values of 0 or 2, for example,
			// both give false.
			_shopMgr.retShopInfo((EWCGShopType)_msg.getShopType(), _msg.getRemainsec(), _msg.getFlashIcon() == 1, _msg.getGoodsList());
		}
	}
}

//trc033 购买商店物品
public class WCGGSSubDealer_005_002_RetBuyGoods : WCGSubDealer<ZALSALIO.p005_ShopOp.ZALSALIO_005_002_RetBuyGoods>
{
	public WCGGSSubDealer_005_002_RetBuyGoods()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p005_ShopOp.ZALSALIO_005_002_RetBuyGoods _msg)
	{
		if(_msg == null)
		{
			return;
		}

		if(_msg.getErrorCode() != 0)
		{
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*failedtobuymerchandise"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			return;
		}
	}
}

//TRC034 请求购买服务器商城指定的物品
public class WCGGSSubDealer_005_003_RetBuyServerGoods : WCGSubDealer<ZALSALIO.p005_ShopOp.ZALSALIO_005_003_RetBuyServerGoods>
{
	public WCGGSSubDealer_005_003_RetBuyServerGoods()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p005_ShopOp.ZALSALIO_005_003_RetBuyServerGoods _msg)
	{
		if(_msg == null)
		{
			return;
		}

		// A failed server-goods purchase returns silently, before any lookup is made.
		if(_msg.getErrorCode() != 0)
		{
			return;
		}

		// The purchase is resolved in two lookups. The server goods id leads to its ref, and the
		// ref's game_goods_id leads to the recharge goods info. A missing link at either step ends
		// handling with no payment started.
		LANRARIAServerGoodsRefObj _tmpSRef = WCGSingleton<WCGRefCoreMgr>.instance.serverGoodsMap.getRef(_msg.getServerGoodsId());
		if(_tmpSRef == null)
		{
			return;
		}

		LANRARIARechargeGoodsInfo _tmpGoodsInfo = WCGSingleton<LANRARIARechargeShopMgr>.instance.getRechargeGoodsInfo(_tmpSRef.game_goods_id);
		if(_tmpGoodsInfo == null)
		{
			return;
		}
		// Prices, gem count, ids and name come from the recharge goods config, while the extra
		// info string comes from the server reply. gem_count and game_goods_id are converted to
		// strings, and onBuyCallBack is passed as the callback.
		WCGSingleton<WCGSDKAPIPayMgr>.instance.buy(_tmpGoodsInfo.goodsInfoCfg.rmbMoney, _tmpGoodsInfo.goodsInfoCfg.usMoney, _tmpGoodsInfo.goodsInfoCfg.gem_count.ToString(),
		                                           _tmpGoodsInfo.goodsInfoCfg.game_goods_id.ToString(), _tmpGoodsInfo.goodsInfoCfg.goods_name, 
		                                           _tmpGoodsInfo.goodsInfoCfg.sdkGoodsId, _msg.getServerExInfo(), 
		                                           WCGSingleton<LANRARIARechargeShopMgr>.instance.onBuyCallBack);
	}
}

//TRC036 购买运营商城物品
public class WCGGSSubDealer_005_004_RetBuyCommGoods : WCGSubDealer<ZALSALIO.p005_ShopOp.ZALSALIO_005_004_RetBuyCommGoods>
{
	public WCGGSSubDealer_005_004_RetBuyCommGoods()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p005_ShopOp.ZALSALIO_005_004_RetBuyCommGoods _msg)
	{
		if( _msg == null )
		{
			return;
		}

		// No error check happens here; the whole message goes to ON_SEND_BUY_COMM_GOODS listeners
		// as a one-element object array.
		WinMsg.SendMsg(WinMsgType.ON_SEND_BUY_COMM_GOODS, new object[] {_msg});
	}
}

//trc037 服务器推送物品信息
public class WCGGSSubDealer_005_020_OnUpdateGoodsInfo : WCGSubDealer<ZALSALIO.p005_ShopOp.ZALSALIO_005_020_OnUpdateGoodsInfo>
{
	public WCGGSSubDealer_005_020_OnUpdateGoodsInfo()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p005_ShopOp.ZALSALIO_005_020_OnUpdateGoodsInfo _msg)
	{
		if(_msg == null)
		{
			return;
		}

		// In this handler the shop type is read from the goods entry itself rather than from the
		// message.
		LANRARIACommonShopMgr _shopMgr = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr((EWCGShopType)_msg.getGoods().getShopType());
		if(_shopMgr != null)
		{
			_shopMgr.retUpdateGoodsInfo(_msg.getGoods());
		}
	}
}

//trc038 商店手动刷新图标变化 （降价策略用）
public class WCGGSSubDealer_005_021_OnShopRefreshIconChged : WCGSubDealer<ZALSALIO.p005_ShopOp.ZALSALIO_005_021_OnShopRefreshIconChged>
{
	public WCGGSSubDealer_005_021_OnShopRefreshIconChged()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p005_ShopOp.ZALSALIO_005_021_OnShopRefreshIconChged _msg)
	{
		if(_msg == null)
		{
			return;
		}

		// The shop id field is cast to EWCGShopType and used both to pick the manager and as the
		// first argument of its call.
		LANRARIACommonShopMgr _shopMgr = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr((EWCGShopType)_msg.getShopId());
		if(_shopMgr != null)
		{
			_shopMgr.retShopRefreshIconChged((EWCGShopType)_msg.getShopId(), _msg.getIsShow());
		}
	}
}
