/*
 * Converts the integer error code of the create-custom-team reply to EWCGErrorType and hands it to
 * the custom battle protocol manager's retSetupCustomTeam.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_001_RetSetupCustomTeam
/// @brief           自定义对战创建队伍返回
/// </summary>
public class WCGGSSubDealer_008_001_RetSetupCustomTeam : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_001_RetSetupCustomTeam>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_001_RetSetupCustomTeam _msg)
	{
		// The enum cast does not check membership, so any integer reaches the manager unchanged.
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retSetupCustomTeam(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
