/*
 * Passes the daily ladder grade reward info to
 * WCGClientTimeRefrshEventMgr.RetRefreshDailyGradeRewardInfo.
 */
using UnityEngine;

public class WCGGSSubDealer_003_023_RetDailyLadderGradeReward
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_023_RetDailyLadderGradeReward>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_023_RetDailyLadderGradeReward _msg)
    {
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.RetRefreshDailyGradeRewardInfo(_msg);

        // Counts one step done on WCGGSClientListener.reqBeforePlayerInfoStepCounter, after the
        // manager has handled the info; there is no null check before either call.
        WCGGSClientListener.reqBeforePlayerInfoStepCounter.addDoneStepCount();
    }
    //====================================================================================================]
}
