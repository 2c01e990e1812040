/*
 * Forwards the season rank list reply to WCGSeasonMgr.onGetSeasonRankList.
 */
using UnityEngine;

public class WCGGSSubDealer_003_008_RetSeasonRankList
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_008_RetSeasonRankList>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_008_RetSeasonRankList _msg)
    {
        // Null guard: a missing message is logged as an error, and the manager is not called.
        if (_msg == null)
        {
            Debug.LogError("error! msg == null");
            return;
        }

        WCGSingleton<WCGSeasonMgr>.instance.onGetSeasonRankList(_msg);
    }
    //====================================================================================================]
}
