/*
 * Passes the slot-unlock reply to the summon-stone manager, returning early on a null message so
 * the manager never receives null from here.
 */
using UnityEngine;
using ZALSALIO.p018_SummonOp;
/// <summary>
/// 018_002召唤石返回解锁栏位处理
/// </summary>
public class WCGGSSubDealer_018_002_RetUnlockSummon : WCGSubDealer<ZALSALIO_018_002_RetUnlockSummon>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_018_002_RetUnlockSummon _msg)
	{
		if(_msg == null)
		{
			return;
		}
		WCGSingleton<SummonStoneMgr>.instance.RetUnlockSummon(_msg);
	}
}
