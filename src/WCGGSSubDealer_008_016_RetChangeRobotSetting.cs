/*
 * Casts the robot-setting reply's error code to EWCGErrorType and forwards only that result to the
 * custom battle protocol manager's retChangeRobotSetting.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_016_RetChangeRobotSetting
/// @brief           自定义对战改变机器人设置返回
/// </summary>
public class WCGGSSubDealer_008_016_RetChangeRobotSetting : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_016_RetChangeRobotSetting>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_016_RetChangeRobotSetting _msg)
	{
		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retChangeRobotSetting(
			(EWCGErrorType)_msg.getErrorCode()
		);
	}
}
