/*
 * Passes the battle stat list from the reply to WCGPlayerRecordMgr.onReceivePlayerRankRecordData.
 */
using UnityEngine;

public class WCGGSSubDealer_003_027_ReqBattleStatList
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_027_RetBattleStatList>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_027_RetBattleStatList _msg)
    {
        // A null message returns silently, before getStatList is read.
        if (_msg == null)
        {
            return;
        }
        WCGSingleton<WCGPlayerRecordMgr>.instance.onReceivePlayerRankRecordData(_msg.getStatList());


    }
    //====================================================================================================]
}
