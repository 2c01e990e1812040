/*
 * Handles the enter-level reply. Null is ignored, a nonzero error shows the PVE error tip, and
 * only success passes the level id to the PVE info manager.
 */
using UnityEngine;
using ZALSALIO.p024_PveOp;
/// <summary>
/// 024_005进入PVE关卡返回处理
/// </summary>
public class WCGGSSubDealer_024_005_ReqEnterPVELevel : WCGSubDealer<ZALSALIO_024_005_RetEnterPVELevel>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_024_005_RetEnterPVELevel _msg)
	{
		if(_msg == null)
		{
			return;
		}

		if(_msg.getErr() != 0)
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*pve_error_{0}",_msg.getErr())));
			return;
		}

		WCGSingleton<WCGPVEInfoMgr>.instance.onRetEnterPVELevel(_msg.getLevelId());
	}
}
