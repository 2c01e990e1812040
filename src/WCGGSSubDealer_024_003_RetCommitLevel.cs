/*
 * Checks the level-settlement reply and, on a nonzero error, shows a tip looked up by a key built
 * from the code, such as #*pve_error_5 for code 5.
 */
using UnityEngine;
using ZALSALIO.p024_PveOp;
/// <summary>
/// 024_003提交关卡结算返回处理
/// </summary>
public class WCGGSSubDealer_024_003_RetCommitLevel : WCGSubDealer<ZALSALIO_024_003_RetCommitLevel>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_024_003_RetCommitLevel _msg)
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
