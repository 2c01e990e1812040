/*
 * Casts the leave-team reply's error code to EWCGErrorType and forwards only that result to the
 * custom battle protocol manager's retLeaveCustomTeam.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_008_RetLeaveCustomTeam
/// @brief           自定义对战玩家离队返回
/// </summary>
public class WCGGSSubDealer_008_008_RetLeaveCustomTeam : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_008_RetLeaveCustomTeam>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_008_RetLeaveCustomTeam _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retLeaveCustomTeam(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
