/*
 * Handles the reply to joining the casual match queue. Only a nonzero error code has an effect,
 * showing the same translated error-type tip as the race reply.
 */
using UnityEngine;
using OBLANOR.p017_CasualOp;

/// <summary>
/// 017_006 先到先得，加入匹配队列返回协议处理
/// </summary>
public class WCGGSSubDealer_017_006_RetJoinCasualMatch : WCGSubDealer<ZALSALIO_017_006_RetJoinCasualMatch>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer,
		ZALSALIO_017_006_RetJoinCasualMatch _msg)
	{
		if (_msg.getErrCode() != 0)
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" +(EWCGErrorType)_msg.getErrCode()));
		}
		else
		{
		}
	}
}
