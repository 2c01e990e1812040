/*
 * Broadcasts the gift code result as ON_RECEIVE_GIFT_EXCHANGE_CODE with the error code as payload,
 * so listeners of that message decide what success or failure shows.
 */
using UnityEngine;

public class WCGGSSubDealer_003_022_RetGetGiftByCode
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_022_RetGetGiftByCode>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_022_RetGetGiftByCode _msg)
    {
        WinMsg.SendMsg(WinMsgType.ON_RECEIVE_GIFT_EXCHANGE_CODE, _msg.getErrCode());
    }
    //====================================================================================================]
}
