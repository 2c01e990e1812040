/*
 * Passes the updated buff info from the server notice to the player buff manager's updataBuff.
 */
using UnityEngine;
using ZALSALIO.p022_BuffOp;
/// <summary>
/// 022_052BUFF通知客户端buff生效
/// </summary>
public class WCGGSSubDealer_022_052_OnBuffUpdate : WCGSubDealer<ZALSALIO_022_052_OnBuffUpdated>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_022_052_OnBuffUpdated _msg)
	{
        WCGSingleton<WCGPlayerBuffMgr>.instance.updataBuff(_msg.getBuffInfo());
	}
}
