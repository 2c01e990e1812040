/*
 * Receives the reply to changing the icon background. The only step is a null check, so the reply
 * changes no client state here.
 */
using UnityEngine;

public class WCGGSSubDealer_003_031_RetChgIconBgk
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_031_RetChgIconBgk>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_031_RetChgIconBgk _msg)
    {
        if (_msg == null)
            return;
    }
    //====================================================================================================]
}
