/*
 * Passes each sub-task status change notice from the server, unchanged, to the growth manager's
 * OnSubTaskUpdated.
 */
using UnityEngine;
using ZALSALIO.p020_GrowthOp;
/// <summary>
/// 020_050子任务状态发生改变 当成长之路开启 通知客户端
/// </summary>
public class WCGGSSubDealer_020_050_OnSubTaskUpdated : WCGSubDealer<ZALSALIO_020_050_OnSubTaskUpdated>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_020_050_OnSubTaskUpdated _msg)
	{
		WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.OnSubTaskUpdated(_msg);

	}
}
