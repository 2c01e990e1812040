/*
 * Casts the start-game reply's error code to EWCGErrorType and forwards only that result to the
 * custom battle protocol manager's retStartcustomGame.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_009_RetStartCustomGame
/// @brief           自定义对战开始游戏
/// </summary>
public class WCGGSSubDealer_008_009_RetStartCustomGame : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_009_RetStartCustomGame>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_009_RetStartCustomGame _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retStartcustomGame(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
