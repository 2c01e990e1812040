/*
 * Handles the reply to searching for and applying to a player: errors raise a one-button message,
 * and success shows a translated notice that includes the player's name.
 */
using UnityEngine;

public class WCGGSSubDealer_007_009_RetSearchAndApplyForFriend : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_009_RetSearchAndApplyForFriend>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_009_RetSearchAndApplyForFriend _msg)
	{
		if (_msg == null) {
			return;
		}

		if(_msg.getErrCode() != 0)
		{
			// Code 2 reads "#*friend_error_2"; the return after it keeps the success notice from
			// also showing.
			WCGPMesMgr.instance.showOneBtnMes(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage(
					string.Format("#*friend_error_{0}", _msg.getErrCode())),
				WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
				null);
			return;
		}

        // While a battle stage instance exists, the notice goes through it; otherwise the centered
        // tips window shows the same text.
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.noticeTextInfo(
                WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                    "#*search_add_friend_success", _msg.getPlayerName()
                    )
                );
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(
                WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                    "#*search_add_friend_success", _msg.getPlayerName()
                    )
                );
        }
	}
}
