/*
 * Replaces the pending selection choices in the random-card manager with the list carried by the
 * server's change notice.
 */
using UnityEngine;
using OBLANOR.p017_CasualOp;

/// <summary>
/// 017_052 待选项变动通知
/// </summary>
public class WCGGSSubDealer_017_052_OnPendingItemsChged : WCGSubDealer<ZALSALIO_017_052_OnPendingItemsChged>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer,
		ZALSALIO_017_052_OnPendingItemsChged _msg)
	{
		WCGSingleton<WCGRandomCardsMgr>.instance.SetPendingSelectItems(_msg.getPendingSelectItems());
	}
}
