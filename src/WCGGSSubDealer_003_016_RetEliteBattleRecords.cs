/*
 * Passes one page of elite battle records from the reply to WCGLiveMgr.refreshLiveInfo: the type,
 * the current page, the total page count and the records. The values are passed unchanged, without
 * a null or error check.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_016_RetEliteBattleRecords
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_016_RetEliteBattleRecords>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_016_RetEliteBattleRecords _msg)
    {
        WCGSingleton<WCGLiveMgr>.instance.refreshLiveInfo(_msg.getType(),
                                                         _msg.getCurPage(),
                                                         _msg.getTotalPage(),
                                                         _msg.getRecords());
    }
}
