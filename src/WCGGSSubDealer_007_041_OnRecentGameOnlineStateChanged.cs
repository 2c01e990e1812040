/*
 * Relays the online flag and uid of a recent-game player to the recent game manager's
 * onRecentGameOnlineStateChange; a null message returns before either getter is called.
 */
using UnityEngine;

public class WCGGSSubDealer_007_041_OnRecentGameOnlineStateChanged : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_041_OnRecentGameOnlineStateChanged>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_041_OnRecentGameOnlineStateChanged _msg)
    {
        if (_msg == null)
        {
            return;
        }

        WCGSingleton<LANRARIARecentGameMgr>.instance.onRecentGameOnlineStateChange(_msg.getFuid(), _msg.getIsOnline());
    }
}
