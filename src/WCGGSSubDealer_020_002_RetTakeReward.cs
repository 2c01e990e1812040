/*
 * Applies a taken growth reward in the growth manager only when the reply's error code is zero.
 * Otherwise nothing happens.
 */
using UnityEngine;
using ZALSALIO.p020_GrowthOp;
/// <summary>
/// 020_002领取成长之路返回
/// </summary>
public class WCGGSSubDealer_020_002_RetTakeReward : WCGSubDealer<ZALSALIO_020_002_RetTakeReward>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_020_002_RetTakeReward _msg)
	{
		if(_msg.getErrorCode() == 0)
		{
			WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.RetTakeReward(_msg);
		}
	}
}
