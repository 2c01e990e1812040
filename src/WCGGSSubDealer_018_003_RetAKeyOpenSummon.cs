/*
 * Passes the one-key summon reply to the summon-stone manager. A null message is dropped before
 * the call.
 */
using UnityEngine;
using ZALSALIO.p018_SummonOp;
/// <summary>
/// 018_003一键召唤返回处理
/// </summary>
public class WCGGSSubDealer_018_003_RetAKeyOpenSummon : WCGSubDealer<ZALSALIO_018_003_RetAkeyOpenSummon>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_018_003_RetAkeyOpenSummon _msg)
	{
		if(_msg == null)
		{
			return;
		}
        WCGSingleton<SummonStoneMgr>.instance.RetAkeyOpenSummon(_msg);
	}
}
