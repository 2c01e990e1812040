/*
 * Casts the accept-join reply's error code to EWCGErrorType and forwards only that result to
 * retAcceptJoinCustomTeam on the custom battle protocol manager.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_004_RetAcceptJoinCustomTeam
/// @brief           自定义对战接受加入队伍返回
/// </summary>
public class WCGGSSubDealer_008_004_RetAcceptJoinCustomTeam : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_004_RetAcceptJoinCustomTeam>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_004_RetAcceptJoinCustomTeam _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retAcceptJoinCustomTeam(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
