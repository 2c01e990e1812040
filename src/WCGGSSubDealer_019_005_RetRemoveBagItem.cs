/*
 * Removes one item from the bag manager, using the item id that the server's removal message
 * carries.
 */
using UnityEngine;
using ZALSALIO.p019_BagItemOp;
/// <summary>
/// 019_005 删除道具处理
/// </summary>
public class WCGGSSubDealer_019_005_RetRemoveBagItem : WCGSubDealer<ZALSALIO_019_005_RetRemoveBagItem>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_019_005_RetRemoveBagItem _msg)
	{
		WCGSingleton<WCGBagMgr>.instance.removeItem(_msg.getItemId());
	}
}
