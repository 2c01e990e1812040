/*
 * Passes the season rank list from the reply to WCGPlayerRecordMgr.onReceivePlayerSeasonRankData.
 */
using UnityEngine;

public class WCGGSSubDealer_003_028_RetSeasonRankList
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_028_RetSeasonRankList>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_028_RetSeasonRankList _msg)
    {
        // A null message returns without logging, so the rank list is read only from a real reply.
        if (_msg == null)
        {
            return;
        }
        WCGSingleton<WCGPlayerRecordMgr>.instance.onReceivePlayerSeasonRankData(_msg.getRankList());

    }
    //====================================================================================================]
}
