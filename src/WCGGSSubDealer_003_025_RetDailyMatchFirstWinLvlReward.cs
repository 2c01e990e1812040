/*
 * Passes the daily first-win level reward info to
 * WCGClientTimeRefrshEventMgr.RetRefreshDailyFirstWinInfo.
 */
using UnityEngine;

public class WCGGSSubDealer_003_025_RetDailyMatchFirstWinLvlReward
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward _msg)
    {
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.RetRefreshDailyFirstWinInfo(_msg);

        // Counts one step done on WCGGSClientListener.reqBeforePlayerInfoStepCounter after the
        // manager call; the message is not null-checked.
        WCGGSClientListener.reqBeforePlayerInfoStepCounter.addDoneStepCount();
    }
    //====================================================================================================]
}
