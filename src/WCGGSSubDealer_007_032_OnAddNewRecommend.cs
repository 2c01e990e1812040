/*
 * Forwards a new-recommendation notification, as a whole message, to the friend manager's
 * onAddNewRecommand; a null message is ignored.
 */
using UnityEngine;

public class WCGGSSubDealer_007_032_OnAddNewRecommend : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_032_OnAddNewRecommend>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_032_OnAddNewRecommend _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onAddNewRecommand(_msg);
	}
}
