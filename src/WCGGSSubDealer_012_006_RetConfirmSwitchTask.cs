/*
 * Handles the confirmed task switch reply; on failure it shows a dialog keyed by "#*task_op_fail_"
 * plus the code.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_006_RetConfirmSwitchTask : WCGSubDealer<ZALSALIO_012_006_RetConfirmSwitchTask>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_006_RetConfirmSwitchTask _msg)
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

        //确认换取
        WinMsg.SendMsg(WinMsgType.ON_CONFIRM_SWITCH_TASK, new object[] { _msg.getFromTaskInstaceId(), _msg.getToTaskInstaceId() });
    }
}
