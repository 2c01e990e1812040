/*
 * Passes the reported uid and its report end time from the server reply straight to the chat
 * player window, with no error check.
 */
using GarvaFen;
using UnityEngine;
using PelneVia;
using LitJson;
using UnityEngine.UI;
using ZALSALIO.p026_ChatOp;

/// <summary>
/// 返回禁言结束时间
/// </summary>
public class WCGGSSubDealer_026_003_RetSetChatReportEndTime : WCGSubDealer<ZALSALIO_026_003_RetSetChatReportEndTime>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_026_003_RetSetChatReportEndTime _msg)
    {
        WCGGUIWndChatPlayer.instance.setReportEndTime(_msg.getReportUid(), _msg.getReportEndTime());
    }
}
