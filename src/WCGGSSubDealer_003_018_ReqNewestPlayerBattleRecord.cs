using ZALSALIO;

/// <summary>
/// 最新对局回放
/// </summary>
public class WCGGSSubDealer_003_018_ReqNewestPlayerBattleRecord
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_018_RetNewestPlayerBattleRecord>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer, 
        ZALSALIO.p003_NormalOp.ZALSALIO_003_018_RetNewestPlayerBattleRecord _msg)
    {
        // 请求发送
        WCGSingleton<WCGBattleRecordMgr>.instance.reqBattleRecordDetail(_msg.getRecordId());
    }
    //====================================================================================================]

}
