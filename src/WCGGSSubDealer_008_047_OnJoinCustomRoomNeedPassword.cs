/// <summary>
/// Handles a notice that joining a custom room needs a password: the room is looked up by id in the
/// room manager, and the password window is requested only if the room is known and that window is
/// not already showing.
/// </summary>
public class WCGGSSubDealer_008_047_OnJoinCustomRoomNeedPassword : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_047_OnJoinCustomRoomNeedPassword>
{
	public WCGGSSubDealer_008_047_OnJoinCustomRoomNeedPassword()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_047_OnJoinCustomRoomNeedPassword _msg)
	{
		if(_msg == null)
		{
			return;
		}
		WCGCustomBattleRoomInfo roomInfo = WCGSingleton<WCGCustomBattleRoomMgr>.instance.getCustomBattleRoomInfo(_msg.getRoomId());
		if(roomInfo != null && !WCGGGUIWndCustomBattleRoomList.instance.pswCheckWnd.isShow)
		{
			WinMsg.SendMsg(WinMsgType.POP_PASS_WORD_CHECK_WND,new object[]{roomInfo});
		}
	}
}
