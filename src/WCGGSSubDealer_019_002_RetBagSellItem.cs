/*
 * Accepts the sell-item reply for the bag. No client state changes in this handler.
 */
using UnityEngine;
using ZALSALIO.p019_BagItemOp;
/// <summary>
/// 019_002 道具栏位出售物品返回处理
/// </summary>
public class WCGGSSubDealer_019_002_RetBagSellItem : WCGSubDealer<ZALSALIO_019_002_RetBagSellItem>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_019_002_RetBagSellItem _msg)
	{

	}
}
