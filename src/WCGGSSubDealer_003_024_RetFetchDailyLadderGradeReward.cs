/*
 * Forwards the reply for fetching a daily ladder grade reward to
 * WCGClientTimeRefrshEventMgr.RetFetchDailyGradeReward.
 */
using UnityEngine;

public class WCGGSSubDealer_003_024_RetFetchDailyLadderGradeReward
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_024_RetFetchDailyLadderGradeReward>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_024_RetFetchDailyLadderGradeReward _msg)
    {
        // A null message returns silently: nothing is logged, and the manager is not called.
        if (_msg == null)
            return;

        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.RetFetchDailyGradeReward(_msg);
    }
    //====================================================================================================]
}
