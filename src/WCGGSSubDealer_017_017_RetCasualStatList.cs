/*
 * Passes the casual battle-record list from the reply straight to the player-record manager, which
 * receives the whole list at once.
 */
using UnityEngine;
using OBLANOR.p017_CasualOp;

/// <summary>
/// 017_007 单服随机竞技战绩列表
/// </summary>
public class WCGGSSubDealer_017_017_RetCasualStatList : WCGSubDealer<ZALSALIO_017_007_RetCasualStatList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer,
		ZALSALIO_017_007_RetCasualStatList _msg)
	{
        WCGSingleton<WCGPlayerRecordMgr>.instance.onReceivePlayerCasualRecordData(_msg.getStatList());
	}
}
