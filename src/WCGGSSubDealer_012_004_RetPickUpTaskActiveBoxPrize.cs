/*
 * Handles the active-box prize reply; on failure it shows a dialog whose text key is built from
 * the code, so code 2 gives "#*pick_up_task_active_box_faild_2".
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_004_RetPickUpTaskActiveBoxPrize : WCGSubDealer<ZALSALIO_012_004_RetPickUpTaskActiveBoxPrize>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_004_RetPickUpTaskActiveBoxPrize _msg)
    {
        if (_msg == null)
        {
            return;
        }

        if (_msg.getErrCode() != 0)
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pick_up_task_active_box_faild_" + _msg.getErrCode()), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
            return;
        }
        // Only reached with code 0, so the success flag passed here is true.
        WCGSingleton<WCGTaskMgr>.instance.onRetPickUpTaskActiveBoxPrize(_msg.getBoxId(), _msg.getErrCode() == 0 );
    }
}
