/*
 * Hands the whole team-info query reply to the custom battle protocol manager's
 * retQueryCustomTeamInfo; unlike the code-only replies, the message itself is passed on, after a
 * null check.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_006_RetQueryCustomTeamInfo
/// @brief           自定义对战查询队伍信息返回
/// </summary>
public class WCGGSSubDealer_008_006_RetQueryCustomTeamInfo : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_006_RetQueryCustomTeamInfo>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_006_RetQueryCustomTeamInfo _msg)
	{
		if (_msg == null)
		{
			return;
		}

		WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.retQueryCustomTeamInfo(_msg);
	}
}
