/*
 * Passes non-null growth-path info to the growth manager, then marks a step of the player-info
 * request sequence done even if the message was null.
 */
using UnityEngine;
using ZALSALIO.p020_GrowthOp;
/// <summary>
/// 020_001成长之路返回
/// </summary>
public class WCGGSSubDealer_020_001_RetGrowUpInfo : WCGSubDealer<ZALSALIO_020_001_RetGrowthInfo>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_020_001_RetGrowthInfo _msg)
	{
		if(_msg != null)
		{
			WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.RetGrowUpInfo(_msg);
		}

		WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount(); 
	}
}
