/*
 * Passes only the uid from a remove-one-friend notification to the friend manager's
 * onRemoveOneFriend; null messages are ignored.
 */
using UnityEngine;

public class WCGGSSubDealer_007_033_OnRemoveOneFriend : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_033_OnRemoveOneFriend>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_033_OnRemoveOneFriend _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onRemoveOneFriend(_msg.getUid());
	}
}
