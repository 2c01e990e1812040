/*
 * Applies a single refreshed bag item from the reply to the bag manager through updateItem.
 */
using UnityEngine;
using ZALSALIO.p019_BagItemOp;
/// <summary>
/// 019_004 道具栏位刷新道具返回处理
/// </summary>
public class WCGGSSubDealer_019_004_RetUpdateBagItem : WCGSubDealer<ZALSALIO_019_004_RetUpdateBagItem>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_019_004_RetUpdateBagItem _msg)
	{
		WCGSingleton<WCGBagMgr>.instance.updateItem(_msg.getBagItemInfo());
	}
}
