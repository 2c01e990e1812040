/*
 * Relays a friend's online flag, together with the friend uid, to the friend manager's
 * onFriendOnlineStateChange; a null message returns before either getter is called.
 */
using UnityEngine;

public class WCGGSSubDealer_007_036_OnFriendOnlineStateChanged : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_036_OnFriendOnlineStateChanged>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_036_OnFriendOnlineStateChanged _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onFriendOnlineStateChange(_msg.getFuid(), _msg.getIsOnline());
	}
}
