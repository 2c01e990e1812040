/*
 * Passes the unlocked icon background list to WCGIconBgkMgr.onRetUnlockedIconBgks.
 */
using UnityEngine;

public class WCGGSSubDealer_003_029_RetIconBgkList
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_029_RetIconBgkList>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_029_RetIconBgkList _msg)
    {
        // A null message returns silently, before getIconBgks is read.
        if (_msg == null)
        {
            return;
        }

        WCGSingleton<WCGIconBgkMgr>.instance.onRetUnlockedIconBgks(_msg.getIconBgks());

    }
    //====================================================================================================]
}
