/*
 * Passes the GM command result unchanged to LANRARIACheatMgr.onReqGmCommand, with no null or error
 * check here.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_005_RetGmCommand
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_005_RetGmCommand>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_005_RetGmCommand _msg)
    {
        WCGSingleton<LANRARIACheatMgr>.instance.onReqGmCommand(_msg.getResult());
    }

}
