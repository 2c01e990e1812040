/*
 * Checks the leave-level reply, ignoring null and showing the translated PVE error tip for a
 * nonzero error code. Success changes nothing here.
 */
using UnityEngine;
using ZALSALIO.p024_PveOp;
/// <summary>
/// 024_006离开关卡返回处理
/// </summary>
public class WCGGSSubDealer_024_006_RetLeavePVELevel : WCGSubDealer<ZALSALIO_024_006_RetLeavePVELevel>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer,
		ZALSALIO_024_006_RetLeavePVELevel _msg)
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
	}
}
