/*
 * Shows another player's profile from the reply. A positive error code shows a chat error tip;
 * otherwise the open chat player window is filled, or a queued node shows the profile.
 */
using UnityEngine;
using ZALSALIO.p026_ChatOp;
/// <summary>
/// 026_001查看他人资料请求
/// </summary>
public class WCGGSSubDealer_026_001_RetOtherUser : WCGSubDealer<ZALSALIO_026_001_RetOtherUser>
{
	protected override void _dealProtocolByLog(
		PelneVia._IALProtocolDealer _dealer, 
		ZALSALIO_026_001_RetOtherUser _msg)
	{
		if(_msg == null)
		{
			return;
		}
        
		// Only codes above zero count as errors, so zero or a negative code goes on to display the
		// profile.
		if(_msg.getErrCode() > 0)
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(
				WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*send_chat_msg_error_" +
				                                                    _msg.getErrCode()));
			return;
		}

		//通过世界聊天界面调出玩家的基本信息
		if (WCGGUIWndChatPlayer.instance.isShow)
		{
			WCGGUIWndChatPlayer.instance.setChatPlayer(_msg);
		}
		else
		{
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueWorldChatPlayerInfoNode(_msg));
		}
	}
}
