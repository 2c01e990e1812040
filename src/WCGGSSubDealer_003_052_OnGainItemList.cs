/*
 * Filters a gained item list before it becomes a notice. Each item whose uniform ref has
 * cannot_show set is removed from the message's own list, and the notice manager gets the message
 * only if items remain. Null entries and items with no ref are kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGSSubDealer_003_052_OnGainItemList
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_052_OnGainItemList>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_052_OnGainItemList _msg)
    {
        Common.ZALSALIO_UniformItemChg rc = null;
        WCGSOUniformRefObj _item = null;
        for (int i = 0; i < _msg.getItemList().Count; i++)
        {
            rc = _msg.getItemList()[i];

            if (rc == null)
            {
                continue;
            }

            _item = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(rc.getUniformId());
            if (_item == null)
            {
                continue;
            }

            if (_item.cannot_show == true)
            {
                // Removing an item shifts the later items down, so i steps back; for example,
                // removing index 2 of 4 moves the old index 3 to 2, and the next pass reads it.
                _msg.getItemList().Remove(rc);
                i--;
            }
        }

        // A list whose items were all hidden ends empty, and no notice is added.
        if (_msg.getItemList().Count > 0)
        {
            WCGSingleton<WCGPlayerMgr>.instance.getItemNoticeMgr.addNotice(_msg);
        }
    }
    //====================================================================================================]
}
