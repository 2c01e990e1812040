/*
 * Tells the growth manager that the growth tasks reached a new stage, passing the whole notice to
 * OnGoToNextLevel.
 */
using UnityEngine;
using ZALSALIO.p020_GrowthOp;
/// <summary>
/// 020_051成长之任务达到新的阶段 
/// </summary>
public class WCGGSSubDealer_020_051_OnEnterNextLevel : WCGSubDealer<ZALSALIO_020_051_OnGrouthNextStep>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_020_051_OnGrouthNextStep _msg)
	{
		WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.OnGoToNextLevel(_msg);
	}
}
