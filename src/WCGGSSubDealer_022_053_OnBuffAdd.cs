/*
 * Adds a newly granted buff to the player buff manager from the info in the server notice.
 */
using UnityEngine;
using ZALSALIO.p022_BuffOp;
/// <summary>
/// 022_053BUFF通知客户端新增buff
/// </summary>
public class WCGGSSubDealer_022_053_OnBuffAdd : WCGSubDealer<ZALSALIO_022_053_OnBuffAdd>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_022_053_OnBuffAdd _msg)
	{
        WCGSingleton<WCGPlayerBuffMgr>.instance.addBuff(_msg.getBuffInfo());
	}
}
