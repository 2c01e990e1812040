/*
 * Applies a claimed growth sub-task reward only when the error code is zero. A nonzero code is
 * dropped with no tip shown.
 */
using UnityEngine;
using ZALSALIO.p020_GrowthOp;
/// <summary>
/// 020_003成长子任务领取返回
/// </summary>
public class WCGGSSubDealer_020_003_RetTakeSubReward : WCGSubDealer<ZALSALIO_020_003_RetTakeSubReward>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_020_003_RetTakeSubReward _msg)
	{
		if(_msg.getErrorCode() == 0)
		{
			WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.RetTaskSubTaskReward(_msg);
		}
	}
}
