/*
 * Forwards the applying flag from the reply, together with the friend uid, to the friend manager's
 * onReqIsApplying; null messages are dropped.
 */
using UnityEngine;

public class WCGGSSubDealer_007_013_RetIsApplying : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_013_RetIsApplying>
{
	protected override void _dealProtocolByLog (PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_013_RetIsApplying _msg)
	{
		if (_msg == null) {
			return;
		}

        WCGSingleton<WCGFriendMgr>.instance.onReqIsApplying(_msg.getFuid(), _msg.getIsApplying());
	}
}
