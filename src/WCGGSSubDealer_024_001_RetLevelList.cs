/*
 * Loads the PVE level list from the reply into the PVE info manager.
 */
using UnityEngine;
using ZALSALIO.p024_PveOp;
/// <summary>
/// 024_001PVE关卡列表返回处理
/// </summary>
public class WCGGSSubDealer_024_001_RetLevelList : WCGSubDealer<ZALSALIO_024_001_RetLevelList>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_024_001_RetLevelList _msg)
	{
		WCGSingleton<WCGPVEInfoMgr>.instance.onRetPVELevelList(_msg.getLevelList());
	}
}
