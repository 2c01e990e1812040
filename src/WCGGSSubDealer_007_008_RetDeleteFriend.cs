/*
 * Handles the reply to deleting a friend: a nonzero error code shows a translated one-button error
 * box and stops, while code 0 shows a centered success tip.
 */
using UnityEngine;

public class WCGGSSubDealer_007_008_RetDeleteFriend : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_008_RetDeleteFriend>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_008_RetDeleteFriend _msg)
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

		// Reached only when the error code is 0, because the error branch returns first.
		WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*delect_friend_success"));
	}
}
