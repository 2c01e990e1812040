/*
 * Hands the goods list from a non-null limited-goods reply to the recharge shop manager. A null
 * reply is ignored.
 */
using UnityEngine;
using ZALSALIO.p021_RechargeOp;
/// <summary>
/// 021_001限时商品返回
/// </summary>
public class WCGGSSubDealer_021_001_RetLimitedGoods : WCGSubDealer<ZALSALIO_021_001_RetLimitedGoods>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_021_001_RetLimitedGoods _msg)
	{
		if(_msg == null)
		{
			return;
		}
        WCGSingleton<LANRARIARechargeShopMgr>.instance.onRetLimitedGoods(_msg.getGoods());
	}
}
