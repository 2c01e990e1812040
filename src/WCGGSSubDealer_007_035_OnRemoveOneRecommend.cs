/*
 * Passes only the uid from a remove-one-recommendation notification to the friend manager's
 * onRemoveOneRecommand, ignoring null messages.
 */
using UnityEngine;

public class WCGGSSubDealer_007_035_OnRemoveOneRecommend : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_035_OnRemoveOneRecommend>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_035_OnRemoveOneRecommend _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onRemoveOneRecommand(_msg.getUid());
	}
}
