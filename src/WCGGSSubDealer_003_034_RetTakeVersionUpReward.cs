/*
 * Tells WCGGGUIVersionUpRewardWndMgr that the version-up reward was taken, calling onGetRewardDown
 * for any non-null reply.
 */
using UnityEngine;

public class WCGGSSubDealer_003_034_RetTakeVersionUpReward
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_034_RetTakeVersionUpReward>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_034_RetTakeVersionUpReward _msg)
    {
        // Only null is rejected; the reply's contents are not read before the manager is told.
        if (_msg == null)
            return;

        WCGSingleton<WCGGGUIVersionUpRewardWndMgr>.instance.onGetRewardDown();
    }
    //====================================================================================================]
}
