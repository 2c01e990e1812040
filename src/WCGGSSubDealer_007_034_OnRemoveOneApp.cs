/*
 * Passes only the uid from a remove-one-app notification to the friend manager's onRemoveOneApp,
 * ignoring null messages.
 */
using UnityEngine;

public class WCGGSSubDealer_007_034_OnRemoveOneApp : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_034_OnRemoveOneApp>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_034_OnRemoveOneApp _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onRemoveOneApp(_msg.getUid());
	}
}
