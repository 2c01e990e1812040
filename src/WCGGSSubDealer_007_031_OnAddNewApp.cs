/*
 * Forwards an add-new-app notification, as a whole message, to the friend manager's onAddNewApp,
 * skipping null messages.
 */
using UnityEngine;

public class WCGGSSubDealer_007_031_OnAddNewApp : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_031_OnAddNewApp>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_031_OnAddNewApp _msg)
	{
		if (_msg == null)
		{
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onAddNewApp(_msg);
	}
}
