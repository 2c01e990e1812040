/*
 * Passes the friend list from the recent-game list reply to the recent game manager's
 * onGetRecentGameList; a null message returns before any getter is called.
 */
using UnityEngine;

public class WCGGSSubDealer_007_014_RetRecentGamelist : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_014_RetRecentGameList>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_014_RetRecentGameList _msg)
    {
        if (_msg == null)
        {
            return;
        }

        WCGSingleton<LANRARIARecentGameMgr>.instance.onGetRecentGameList(_msg.getFriendList());
    }
}
