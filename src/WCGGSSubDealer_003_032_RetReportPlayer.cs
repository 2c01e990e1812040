/*
 * Shows the outcome of a player report. A null message is ignored. Error 0 shows a success tip and
 * rolls the UI queue back.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_032_RetReportPlayer
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_032_RetReportPlayer>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_032_RetReportPlayer _msg)
    {
        if (_msg == null)
        {
            return;
        }
        if (_msg.getErr() == 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*report_success"));
            // Rolls the UI queue back by the type WCGGGUIAddQueueReportNode, and only after a
            // successful report.
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueReportNode));
        }
        else
        {
            // The key is built from the code; for example, error 4 looks up "#*report_faild_4".
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*report_faild_" + _msg.getErr()));
        }
    }
}
