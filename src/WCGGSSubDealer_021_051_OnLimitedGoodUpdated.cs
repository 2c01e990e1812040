/*
 * Forwards the good info from a limited-good update notice to the recharge shop manager's
 * onRetUpdateGoodsRechargeLimit, ignoring a null notice.
 */
using UnityEngine;
using ZALSALIO.p021_RechargeOp;
/// <summary>
/// 021_051限时商品通知
/// </summary>
public class WCGGSSubDealer_021_051_OnLimitedGoodUpdated : WCGSubDealer<ZALSALIO_021_051_OnLimitedGoodUpdated>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_021_051_OnLimitedGoodUpdated _msg)
	{
		if(_msg == null)
			{
				return;
			}

        WCGSingleton<LANRARIARechargeShopMgr>.instance.onRetUpdateGoodsRechargeLimit(_msg.getGoodInfo());
	}
}
