/*
 * Forwards one updated casual battle-record entry to the player-record manager, unlike the
 * stat-list reply, which delivers the full list.
 */
using UnityEngine;
using OBLANOR.p017_CasualOp;

/// <summary>
/// 017_054 随机竞技战绩变动通知
/// </summary>
public class WCGGSSubDealer_017_054_OnCasualStatChged : WCGSubDealer<ZALSALIO_017_054_OnCasualStatChged>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer,
		ZALSALIO_017_054_OnCasualStatChged _msg)
	{
        WCGSingleton<WCGPlayerRecordMgr>.instance.onPlayerCasualRecordUpdate(_msg.getStatInfo());
	}
}
