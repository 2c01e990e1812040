/*
 * Forwards the season balance reward pickup reply to
 * WCGSeasonMgr.onRetPickUpSeasonSettlementReward.
 */
using UnityEngine;

public class WCGGSSubDealer_003_009_RetPickUpSeasonBalanceReward
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_009_RetPickUpSeasonBalanceReward>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_009_RetPickUpSeasonBalanceReward _msg)
    {
        // A null message logs an error and returns, so the season manager never receives null.
        if (_msg == null)
        {
            Debug.LogError("error! msg == null");
            return;
        }

        WCGSingleton<WCGSeasonMgr>.instance.onRetPickUpSeasonSettlementReward(_msg);
    }
    //====================================================================================================]
}
