/*
 * Checks whether the summon scene should show for gained box items. Null messages and empty item
 * lists return early; any other message goes to SummonOpenMgr.CheckShowScene.
 */
using UnityEngine;
using ZALSALIO.p003_NormalOp;
using Common;


public class WCGGSSubDealer_003_053_OnGainBoxItemList : WCGSubDealer<ZALSALIO_003_053_OnGainBoxItemList>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO_003_053_OnGainBoxItemList _msg)
    {
        if (_msg == null)
            return;

        if (_msg.getItemList().Count <= 0)
            return;

        WCGSingleton<SummonOpenMgr>.instance.CheckShowScene(_msg);
    }
}
