/*
 * Hands the list of chapters whose rewards have been taken to the PVE info manager's
 * onRetChapterRewardTakenList.
 */
using UnityEngine;
using ZALSALIO.p024_PveOp;
/// <summary>
/// 024_002PVE章节领取状态列表返回处理
/// </summary>
public class WCGGSSubDealer_024_002_RetChapterRewardTakenList : WCGSubDealer<ZALSALIO_024_002_RetChapterRewardTakenList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_024_002_RetChapterRewardTakenList _msg)
	{
		WCGSingleton<WCGPVEInfoMgr>.instance.onRetChapterRewardTakenList(_msg.getChapterList());
	}
}
