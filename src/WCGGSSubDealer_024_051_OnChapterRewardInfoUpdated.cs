/*
 * Forwards updated chapter reward info to the PVE info manager, skipping a null notice so that
 * getRewardInfo is never called on null.
 */
using UnityEngine;
using ZALSALIO.p024_PveOp;
/// <summary>
/// 024_051章节奖励信息更新
/// </summary>
public class WCGGSSubDealer_024_051_OnChapterRewardInfoUpdated : WCGSubDealer<ZALSALIO_024_051_OnChapterRewardInfoUpdated>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_024_051_OnChapterRewardInfoUpdated _msg)
	{
		if(_msg == null)
		{
			return;
		}
		WCGSingleton<WCGPVEInfoMgr>.instance.onChapterRewardInfoUpdated(_msg.getRewardInfo());
	}
}
