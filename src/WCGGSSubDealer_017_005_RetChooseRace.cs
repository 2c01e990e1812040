/*
 * Reacts to the race-choice reply by either showing a translated error tip or storing the returned
 * race.
 */
using UnityEngine;
using OBLANOR.p017_CasualOp;

/// <summary>
/// 017_005 先到先得，选择种族返回协议处理
/// </summary>
public class WCGGSSubDealer_017_005_RetChooseRace : WCGSubDealer<ZALSALIO_017_005_RetChooseRace>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer,
		ZALSALIO_017_005_RetChooseRace _msg)
	{
		if (_msg.getErrCode() != 0)
		{
			// The enum cast turns a defined code into its member name in the key, while an
			// undefined code stays as digits.
			WCGGGUIWndCenterTips.instance.showTextInfo(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + (EWCGErrorType)_msg.getErrCode()));
		}
		else
		{
            WCGSingleton<WCGRandomCardsMgr>.instance.SetSelectedRace(_msg.getRace());
		}
	}
}
