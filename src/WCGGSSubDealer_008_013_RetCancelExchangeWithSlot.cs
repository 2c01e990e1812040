/*
 * Casts the cancel-exchange reply's error code to EWCGErrorType and forwards only that result to
 * the custom battle protocol manager's retCancelExchangeWithSlot.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_013_RetCancelExchangeWithSlot
/// @brief           自定义对战取消交换返回
/// </summary>
public class WCGGSSubDealer_008_013_RetCancelExchangeWithSlot : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_013_RetCancelExchangeWithSlot>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_013_RetCancelExchangeWithSlot _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retCancelExchangeWithSlot(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
