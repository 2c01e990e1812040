/*
 * Hands an incoming friend chat notification, as a whole message, to the friend manager's
 * onFriendChatNotify; null messages are ignored.
 */
using UnityEngine;

public class WCGGSSubDealer_007_040_OnFriendChatNotify : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_040_OnFriendChatNotify>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_040_OnFriendChatNotify _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onFriendChatNotify(_msg);
	}
}
