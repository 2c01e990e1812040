/*
 * Forwards the whole instant speed-up reply message to the summon-stone manager's RetSpeedSummon,
 * returning first if it is null.
 */
using UnityEngine;
using ZALSALIO.p018_SummonOp;
/// <summary>
/// 018_006召唤石加速到瞬间返回处理
/// </summary>
public class WCGGSSubDealer_018_006_RetSpeedUpSummon : WCGSubDealer<ZALSALIO_018_006_RetSpeedUpSummon>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_018_006_RetSpeedUpSummon _msg)
	{
		if(_msg == null)
		{
			return;
		}
		WCGSingleton<SummonStoneMgr>.instance.RetSpeedSummon(_msg);
	}
}
