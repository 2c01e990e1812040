/*
 * Relays the new state and uid of a recent-game player to the recent game manager's
 * onRecentGamePlayerStateChanged; a null message stops before any getter is called.
 */
using UnityEngine;

public class WCGGSSubDealer_007_042_OnRecentGameStateChanged : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_042_OnRecentGameStateChanged>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_042_OnRecentGameStateChanged _msg)
    {
        if (_msg == null)
        {
            return;
        }

        WCGSingleton<LANRARIARecentGameMgr>.instance.onRecentGamePlayerStateChanged(_msg.getFuid(), _msg.getNewState());
    }
}
