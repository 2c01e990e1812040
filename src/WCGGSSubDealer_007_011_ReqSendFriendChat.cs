/*
 * Handles the reply to sending a friend chat: only a nonzero error code has an effect, showing a
 * one-button message keyed "#*friend_error_" plus the code.
 */
using UnityEngine;

public class WCGGSSubDealer_007_011_ReqSendFriendChat : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_011_RetSendFriendChat>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_011_RetSendFriendChat _msg)
	{
		if (_msg == null) {
			return;
		}

		if(_msg.getErrCode() != 0)
		{
			WCGPMesMgr.instance.showOneBtnMes(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(
					string.Format("#*friend_error_{0}", _msg.getErrCode())),
				WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
				null);
			return;
		}
	}
}
