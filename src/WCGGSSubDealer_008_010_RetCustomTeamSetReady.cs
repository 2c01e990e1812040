/*
 * Casts the set-ready reply's error code to EWCGErrorType and forwards only that result to the
 * custom battle protocol manager's retCustomTeamSetReady.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_010_RetCustomTeamSetReady
/// @brief           自定义对战设置准备返回
/// </summary>
public class WCGGSSubDealer_008_010_RetCustomTeamSetReady : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_010_RetCustomTeamSetReady>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_010_RetCustomTeamSetReady _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retCustomTeamSetReady(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
