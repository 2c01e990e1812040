/*
 * Forwards the season info reply to WCGSeasonMgr.onGetSeasionInfo.
 */
using UnityEngine;

public class WCGGSSubDealer_003_007_RetSeasonInfo
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_007_RetSeasonInfo>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_007_RetSeasonInfo _msg)
    {
        // When the message is null, an error is logged and nothing reaches the manager.
        if (_msg == null)
        {
            Debug.LogError("error! msg == null");
            return;
        }

        WCGSingleton<WCGSeasonMgr>.instance.onGetSeasionInfo(_msg);
    }
}
