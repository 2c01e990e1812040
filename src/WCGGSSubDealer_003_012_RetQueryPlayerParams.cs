/*
 * Accepts the player params reply without reading it; the empty body means this reply changes no
 * client state.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_012_RetQueryPlayerParams
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_012_RetQueryPlayerParams>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_012_RetQueryPlayerParams _msg)
    {

    }
}
