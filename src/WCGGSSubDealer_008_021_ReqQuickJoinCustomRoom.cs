/*
 * Handles the reply to a quick-join custom room request by ignoring a null reply, broadcasting
 * ON_RET_QUICK_JOIN_ROOM, then showing a one-button dialog only when the error code is nonzero.
 */
using UnityEngine;

public class WCGGSSubDealer_008_021_ReqQuickJoinCustomRoom : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_021_RetQuickJoinCustomRoom>
{
	public WCGGSSubDealer_008_021_ReqQuickJoinCustomRoom()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_021_RetQuickJoinCustomRoom _msg)
	{
		if(_msg == null)
		{
			return;
		}
		// Sent before the error check, so listeners hear of every reply, failed or not.
		WinMsg.SendMsg(WinMsgType.ON_RET_QUICK_JOIN_ROOM);
		if(_msg.getErrCode() != 0)
		{
			WCGPMesMgr.instance.showOneBtnMes(
			                    WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*custom_battle_error_{0}", _msg.getErrCode())),
			                    WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			return;
		}
	}
}
