/*
 * Acts only on failure: a nonzero code shows a tip from the key "#*task_op_fail_" plus the code,
 * and success does nothing here.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p012_TaskOp;

public class WCGGSSubDealer_012_005_RetSwitchTask : WCGSubDealer<ZALSALIO_012_005_RetSwitchTask>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_012_005_RetSwitchTask _msg)
    {
        if (_msg == null)
        {
            return;
        }
        if (_msg.getErrCode() != 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*task_op_fail_" + _msg.getErrCode()));
            return;
        }
    }
}
