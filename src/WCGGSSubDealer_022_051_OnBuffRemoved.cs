/*
 * Removes an expired buff from the player buff manager, using the buff id in the server notice.
 */
using UnityEngine;
using ZALSALIO.p022_BuffOp;
/// <summary>
/// 022_051BUFF通知客户端buff失效
/// </summary>
public class WCGGSSubDealer_022_051_OnBuffRemoved : WCGSubDealer<ZALSALIO_022_051_OnBuffRemoved>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_022_051_OnBuffRemoved _msg)
	{
        WCGSingleton<WCGPlayerBuffMgr>.instance.removeBuff(_msg.getBufId());
	}
}
