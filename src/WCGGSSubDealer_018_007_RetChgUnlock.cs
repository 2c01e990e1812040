/*
 * Forwards the whole changed-unlock summon reply to the summon-stone manager. A null message
 * returns before the call.
 */
using UnityEngine;
using ZALSALIO.p018_SummonOp;
/// <summary>
/// 018_007召唤石改变处理处理
/// </summary>
public class WCGGSSubDealer_018_007_RetChgUnlock : WCGSubDealer<ZALSALIO_018_007_RetChgUnlockSummon>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_018_007_RetChgUnlockSummon _msg)
	{
		if(_msg == null)
		{
			return;
		}

		WCGSingleton<SummonStoneMgr>.instance.RetChgUnlockSummon(_msg);
	}
}
