/*
 * Casts the reject-join reply's error code to EWCGErrorType and forwards only that result to
 * retRejectJoinCustomTeam on the custom battle protocol manager.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_003_RetRejectJoinCustomTeam
/// @brief           自定义对战拒绝加入队伍返回
/// </summary>
public class WCGGSSubDealer_008_003_RetRejectJoinCustomTeam : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_003_RetRejectJoinCustomTeam>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_003_RetRejectJoinCustomTeam _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retRejectJoinCustomTeam(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
