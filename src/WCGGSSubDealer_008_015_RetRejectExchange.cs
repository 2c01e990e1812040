/*
 * Casts the reject-exchange reply's error code to EWCGErrorType and forwards only that result to
 * the custom battle protocol manager's retRejectExchangeWithSlot.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_015_RetRejectExchange
/// @brief           自定义对战拒绝交换返回
/// </summary>
public class WCGGSSubDealer_008_015_RetRejectExchange : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_015_RetRejectExchange>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_015_RetRejectExchange _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retRejectExchangeWithSlot(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
