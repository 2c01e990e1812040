/*
 * Initialises the bag manager from the full item list in the reply, using initItems rather than
 * per-item updates.
 */
using UnityEngine;
using ZALSALIO.p019_BagItemOp;
/// <summary>
/// 019_001 道具栏位物品列表返回处理
/// </summary>
public class WCGGSSubDealer_019_001_RetBagItemList : WCGSubDealer<ZALSALIO_019_001_RetBagItemList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_019_001_RetBagItemList _msg)
	{
		WCGSingleton<WCGBagMgr>.instance.initItems(_msg.getBagItemInfoList());
	}
}
