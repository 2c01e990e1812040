/*
 * Casts the slot-exchange request reply's error code to EWCGErrorType and forwards only that
 * result to the custom battle protocol manager's retExchangeWithSlot.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_012_RetExchangeWithSlot
/// @brief           自定义对战请求交换位置返回
/// </summary>
public class WCGGSSubDealer_008_012_RetExchangeWithSlot : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_012_RetExchangeWithSlot>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_012_RetExchangeWithSlot _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retExchangeWithSlot(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
