/*
 * Casts the agree-exchange reply's error code to EWCGErrorType and forwards only that result to
 * the custom battle protocol manager's retAgreeExchangeWithSlot.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_014_RetAgreeWithExchange
/// @brief           自定义对战同意交换返回
/// </summary>
public class WCGGSSubDealer_008_014_RetAgreeWithExchange : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_014_RetAgreeWithExchange>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_014_RetAgreeWithExchange _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retAgreeExchangeWithSlot(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
