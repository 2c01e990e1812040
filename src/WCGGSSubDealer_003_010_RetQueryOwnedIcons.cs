/*
 * Passes the owned icon list from the reply to WCGPlayerMgr's playerInfo.setAllPlayerIcon; the
 * message is used without a null check.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_010_RetQueryOwnedIcons
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_010_RetQueryOwnedIcons>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_010_RetQueryOwnedIcons _msg)
    {
        WCGSingleton<WCGPlayerMgr>.instance.playerInfo.setAllPlayerIcon(_msg.getIcons());
    }
}
