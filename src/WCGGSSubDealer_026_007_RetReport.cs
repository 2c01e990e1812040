/*
 * Only error code 0 counts as success; it shows the success tip and rolls the UI queue back past
 * the report node. Any other code, negative ones included, shows the tip keyed by that code, such
 * as "#*report_faild_3" for 3.
 */
using GarvaFen;
using UnityEngine;
using PelneVia;
using LitJson;
using UnityEngine.UI;
using ZALSALIO.p026_ChatOp;

/// <summary>
/// 举报玩家返回消息
/// </summary>
public class WCGGSSubDealer_026_007_RetReport : WCGSubDealer<ZALSALIO_026_007_RetReport>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_026_007_RetReport _msg)
    {
        if (_msg.getErrCode() == 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*report_success"));
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueReportNode));  //返回上一个队列界面
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*report_faild_" + _msg.getErrCode()));
        }
    }
}
