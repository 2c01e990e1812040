/*
 * Forwards a new-friend notification, as a whole message, to the friend manager's onAddNewFriend;
 * a null message is ignored.
 */
using UnityEngine;

public class WCGGSSubDealer_007_030_OnAddNewFriend : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_030_OnAddNewFriend>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_030_OnAddNewFriend _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onAddNewFriend(_msg);
	}
}
