/*
 * Forwards the slot-detail reply to the summon-stone manager. A null message returns before any
 * manager call is made.
 */
using UnityEngine;
using ZALSALIO.p018_SummonOp;
/// <summary>
/// 018_005查看召唤栏位详细信息返回处理
/// </summary>
public class WCGGSSubDealer_018_005_RetSummonInfo : WCGSubDealer<ZALSALIO_018_005_RetSummonInfo>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_018_005_RetSummonInfo _msg)
	{
		if(_msg == null)
		{
			return;
		}
		WCGSingleton<SummonStoneMgr>.instance.RetSummonInfo(_msg);
	}
}
