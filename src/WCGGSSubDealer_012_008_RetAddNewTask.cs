/*
 * Acts only on a nonzero error code, showing a one-button dialog keyed by "#*task_op_fail_" plus
 * the code; success does nothing here.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_008_RetAddNewTask : WCGSubDealer<ZALSALIO_012_008_RetAddNewTask>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_008_RetAddNewTask _msg)
    {
        if (_msg == null)
        {
            return;
        }

        if (_msg.getErrCode() != 0)
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*task_op_fail_" + _msg.getErrCode()), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"), null);
            return;
        }
    }
}
