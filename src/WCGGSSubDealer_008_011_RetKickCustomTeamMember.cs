/*
 * Casts the kick-member reply's error code to EWCGErrorType and forwards only that result to the
 * custom battle protocol manager's retKickCustomTeamMembet.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_011_RetKickCustomTeamMember
/// @brief           自定义对战踢出队伍成员返回
/// </summary>
public class WCGGSSubDealer_008_011_RetKickCustomTeamMember : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_011_RetKickCustomTeamMember>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_011_RetKickCustomTeamMember _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retKickCustomTeamMembet(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
