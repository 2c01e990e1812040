/*
 * Relays a friend's new player state and friend uid to the friend manager's
 * onFriendPlayerStateChanged, dropping null messages before any field is read.
 */
using UnityEngine;

public class WCGGSSubDealer_007_037_OnFriendPlayerStateChanged : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_037_OnFriendPlayerStateChanged>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_037_OnFriendPlayerStateChanged _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onFriendPlayerStateChanged(_msg.getFuid(), _msg.getNewState());
	}
}
