/*
 * Accepts the use-item reply for the bag. This handler changes no client state.
 */
using UnityEngine;
using ZALSALIO.p019_BagItemOp;
/// <summary>
/// 019_003 道具栏位使用道具返回处理
/// </summary>
public class WCGGSSubDealer_019_003_RetBagUseItem : WCGSubDealer<ZALSALIO_019_003_RetBagUseItem>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_019_003_RetBagUseItem _msg)
	{

	}
}
