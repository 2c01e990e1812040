/*
 * Passes one updated level's info from the server notice to the PVE info manager.
 */
using UnityEngine;
using ZALSALIO.p024_PveOp;
/// <summary>
/// 024_050关卡信息更新
/// </summary>
public class WCGGSSubDealer_024_050_OnLevelInfoUpdated : WCGSubDealer<ZALSALIO_024_050_OnLevelInfoUpdated>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_024_050_OnLevelInfoUpdated _msg)
	{
		WCGSingleton<WCGPVEInfoMgr>.instance.onLevelInfoUpdated(_msg.getLevelInfo());
	}
}
