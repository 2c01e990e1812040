/*
 * Casts the line-up reply's error code to EWCGErrorType and forwards only that result to
 * retSetCustomTeamLineUp on the custom battle protocol manager.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_005_RetSetCustomTeamLineUp
/// @brief           自定义对战设置队伍阵形返回
/// </summary>
public class WCGGSSubDealer_008_005_RetSetCustomTeamLineUp : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_005_RetSetCustomTeamLineUp>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_005_RetSetCustomTeamLineUp _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retSetCustomTeamLineUp(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
