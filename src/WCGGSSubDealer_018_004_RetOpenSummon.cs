/*
 * Forwards the open-summon-slot reply unchanged to the summon-stone manager after discarding a
 * null message.
 */
using UnityEngine;
using ZALSALIO.p018_SummonOp;
/// <summary>
/// 018_004打开召唤栏位返回处理
/// </summary>
public class WCGGSSubDealer_018_004_RetOpenSummon : WCGSubDealer<ZALSALIO_018_004_RetOpenSummon>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_018_004_RetOpenSummon _msg)
	{
		if(_msg == null)
		{
			return;
		}
		WCGSingleton<SummonStoneMgr>.instance.RetOpenSummon(_msg);
	}
}
