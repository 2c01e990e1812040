/*
 * On an error code above 0 it shows a failure tip and schedules reqJoinSession to run again with a
 * delay argument of 5. Otherwise the chat info joins the new session by its id and index.
 */
using GarvaFen;
using UnityEngine;
using PelneVia;
using LitJson;
using UnityEngine.UI;
using ZALSALIO.p026_ChatOp;

/// <summary>
/// 聊天切换大区成功
/// </summary>
public class WCGGSSubDealer_026_006_RetChgSession : WCGSubDealer<ZALSALIO_026_006_RetChgSession>
{
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_026_006_RetChgSession _msg)
    {
        if (_msg.getErrCode() > 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_chg_session_fail"));
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(LANRARIAChatInfo.instance.reqJoinSession), 5);
            return;
        }
        LANRARIAChatInfo.instance.joinSession(_msg.getNewSessionId(), _msg.getNewSessionIdx());
    }
}
