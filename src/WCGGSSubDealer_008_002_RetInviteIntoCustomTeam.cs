/*
 * Casts the invite reply's integer error code to EWCGErrorType and passes it, together with the
 * invited target uid, to the custom battle protocol manager's retInviteIntoCustomTeam.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_002_RetInviteIntoCustomTeam
/// @brief           自定义对战邀请返回
/// </summary>
public class WCGGSSubDealer_008_002_RetInviteIntoCustomTeam : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_002_RetInviteIntoCustomTeam>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_002_RetInviteIntoCustomTeam _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retInviteIntoCustomTeam(
			(EWCGErrorType)_msg.getErrorCode(),
			_msg.getTargetUid()
		);
	}
}
