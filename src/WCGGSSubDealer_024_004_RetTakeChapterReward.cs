/*
 * Checks the chapter-reward reply. A null message is ignored, and a nonzero error code shows the
 * translated PVE error tip before returning.
 */
using UnityEngine;
using ZALSALIO.p024_PveOp;
/// <summary>
/// 024_004领取章节奖励返回处理
/// </summary>
public class WCGGSSubDealer_024_004_RetTakeChapterReward : WCGSubDealer<ZALSALIO_024_004_RetTakeChapterReward>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_024_004_RetTakeChapterReward _msg)
	{
		if(null == _msg)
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
