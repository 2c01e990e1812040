/*
 * Receives the reply to unlocking an icon background. The message is only checked for null, so
 * this reply changes no client state here.
 */
using UnityEngine;

public class WCGGSSubDealer_003_030_RetUnlockIconBgk
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_030_RetUnlockIconBgk>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_030_RetUnlockIconBgk _msg)
    {
        if (_msg == null)
        {
            return;
        }
    }
    //====================================================================================================]
}
