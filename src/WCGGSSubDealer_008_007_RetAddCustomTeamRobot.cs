/*
 * Casts the add-robot reply's error code to EWCGErrorType and forwards only that result to the
 * custom battle protocol manager's retAddCustomTeamRobot.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_007_RetAddCustomTeamRobot
/// @brief           自定义对战添加机器人返回
/// </summary>
public class WCGGSSubDealer_008_007_RetAddCustomTeamRobot : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_007_RetAddCustomTeamRobot>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_007_RetAddCustomTeamRobot _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retAddCustomTeamRobot(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
