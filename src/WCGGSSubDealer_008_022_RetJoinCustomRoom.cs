/*
 * Handles the join-custom-room reply: a nonzero code shows a translated tip keyed by that code,
 * e.g. code 5 looks up #*custom_battle_error_5, while zero rolls back the password-check queue
 * node.
 */
using UnityEngine;

public class WCGGSSubDealer_008_022_RetJoinCustomRoom : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_022_RetJoinCustomRoom>
{
	public WCGGSSubDealer_008_022_RetJoinCustomRoom()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_022_RetJoinCustomRoom _msg)
	{
		if(_msg == null)
		{
			return;
		}
		
		int err = _msg.getErrCode();
		if(err != 0)
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage (string.Format("#*custom_battle_error_{0}", _msg.getErrCode()))); 
		}
		else
		{
			//成功则关掉输入密码窗口
			WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType (typeof(WCGGUIWndQueueCustomBattleRoomPswCheckNode));
		}
		
	}
}
