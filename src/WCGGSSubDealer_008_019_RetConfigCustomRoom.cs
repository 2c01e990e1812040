/*
 * Handles the reply to configuring a custom room: a null message or error code 0 has no effect,
 * while a nonzero code shows a one-button translated error.
 */
using UnityEngine;

/// <summary>
/// WCGGSSubDealer_008_019_RetConfigCustomRoom
/// @brief           自定义对战配置自定义房间返回
/// </summary>
public class WCGGSSubDealer_008_019_RetConfigCustomRoom : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_019_RetConfigCustomRoom>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_019_RetConfigCustomRoom _msg)
	{
		if (_msg == null) {
			return;
		}

		if(_msg.getErrCode() != 0)
		{
			// Code 4 looks up "#*custom_battle_error_4", a different key family from the
			// "#*friend_error_" keys used by the friend replies.
			WCGPMesMgr.instance.showOneBtnMes(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(
					string.Format( "#*custom_battle_error_{0}", _msg.getErrCode() )
				),
				WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
				null
			);
			return;
		}
	}
}
