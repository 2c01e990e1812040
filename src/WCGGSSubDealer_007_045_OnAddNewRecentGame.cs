/*
 * Hands a whole add-new-recent-game notification to the recent game manager's onAddNewRecentGame;
 * null messages are ignored.
 */
using UnityEngine;

public class WCGGSSubDealer_007_045_OnAddNewRecentGame : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_045_OnAddNewRecentGame>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_045_OnAddNewRecentGame _msg)
    {
        if (_msg == null)
        {
            return;
        }

        WCGSingleton<LANRARIARecentGameMgr>.instance.onAddNewRecentGame(_msg);
    }
}
