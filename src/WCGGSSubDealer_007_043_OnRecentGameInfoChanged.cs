/*
 * Passes the info object of a recent-game info change to the recent game manager's
 * onRecentGameInfoChanged; a null message returns before getInfo is called.
 */
using UnityEngine;

public class WCGGSSubDealer_007_043_OnRecentGameInfoChanged : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_043_OnRecentGameInfoChanged>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_043_OnRecentGameInfoChanged _msg)
    {
        if (_msg == null)
        {
            return;
        }

        WCGSingleton<LANRARIARecentGameMgr>.instance.onRecentGameInfoChanged(_msg.getInfo());
    }
}
