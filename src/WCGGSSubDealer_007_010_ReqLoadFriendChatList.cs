/*
 * Passes the loaded friend chat list reply, as a whole message, to the friend manager's
 * onReqLoadFriendChatList, unless the message is null.
 */
using UnityEngine;

public class WCGGSSubDealer_007_010_ReqLoadFriendChatList : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_010_RetLoadFriendChatList>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_010_RetLoadFriendChatList _msg)
	{
		if (_msg == null) {
			return;
		}

		WCGSingleton<WCGFriendMgr>.instance.onReqLoadFriendChatList(_msg);
	}
}
