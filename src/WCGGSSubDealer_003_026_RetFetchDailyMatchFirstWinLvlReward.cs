/*
 * Forwards the reply for fetching a daily first-win level reward to
 * WCGClientTimeRefrshEventMgr.RetFetchDailyFirstWinReward.
 */
using UnityEngine;

public class WCGGSSubDealer_003_026_RetFetchDailyMatchFirstWinLvlReward
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_026_RetFetchDailyMatchFirstWinLvlReward>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_026_RetFetchDailyMatchFirstWinLvlReward _msg)
    {
        // A null message returns without logging, so the manager never sees null.
        if (_msg == null)
            return;

        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.RetFetchDailyFirstWinReward(_msg);
    }
    //====================================================================================================]
}
