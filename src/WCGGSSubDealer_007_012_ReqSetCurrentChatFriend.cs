/*
 * Receives the reply to setting the current chat friend; after the null check, nothing else is
 * done with it.
 */
using UnityEngine;

public class WCGGSSubDealer_007_012_ReqSetCurrentChatFriend : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_012_RetSetCurrentChatFriend>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_012_RetSetCurrentChatFriend _msg)
	{
		if (_msg == null) {
			return;
		}
	}
}
