/*
 * Passes the info object from a friend-info-changed notification to the friend manager's
 * onFriendInfoChanged; null messages are ignored.
 */
using UnityEngine;

public class WCGGSSubDealer_007_038_OnFriendInfoChanged : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_038_OnFriendInfoChanged>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_038_OnFriendInfoChanged _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onFriendInfoChanged(_msg.getInfo());
	}
}
