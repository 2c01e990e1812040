/*
 * Keeps the client's currency in step with the server by passing the reply's currency to
 * WCGPlayerResourceMgr.setValue on each update, without a null check.
 */
using UnityEngine;

// 玩家货币资源同步
public class WCGGSSubDealer_003_050_OnCurrencyUpdate
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_050_OnCurrencyUpdate>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_050_OnCurrencyUpdate _msg)
    {
        WCGSingleton<WCGPlayerResourceMgr>.instance.setValue(_msg.getCurrency());
    }
    //====================================================================================================]
}
