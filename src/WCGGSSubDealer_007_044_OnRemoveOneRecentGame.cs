/*
 * Passes the uid from a remove-one-recent-game notification to the recent game manager's
 * onRemoveOneRecentGame; null messages return early without reaching the manager.
 */
using UnityEngine;

public class WCGGSSubDealer_007_044_OnRemoveOneRecentGame : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_044_OnRemoveOneRecentGame>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_044_OnRemoveOneRecentGame _msg)
    {
        if (_msg == null)
        {
            return;
        }

        WCGSingleton<LANRARIARecentGameMgr>.instance.onRemoveOneRecentGame(_msg.getUid());
    }
}
