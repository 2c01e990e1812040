/*
 * Handles the chat-report result. An error code above 0 shows a tip whose key ends with the code,
 * such as "#*send_chat_report_error_2" for code 2, and returns; otherwise the reported uid is
 * passed to the chat player window.
 */
using GarvaFen;
using UnityEngine;
using PelneVia;
using LitJson;
using UnityEngine.UI;
using ZALSALIO.p026_ChatOp;

/// <summary>
///举报结果返回
/// </summary>
public class WCGGSSubDealer_026_002_RetChatReport : WCGSubDealer<ZALSALIO_026_002_RetChatReport>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_026_002_RetChatReport _msg)
    {
        if (_msg.getErrCode() > 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*send_chat_report_error_" + _msg.getErrCode()));
            return;
        }
        WCGGUIWndChatPlayer.instance.reportPlayer(_msg.getReportUid());
    }
}
