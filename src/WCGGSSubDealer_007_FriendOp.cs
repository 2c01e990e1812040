/// <summary>
/// Handles friend replies: the friend list, friend applications and recommendations, and the
/// results of accepting, sending and rejecting applications. Each class binds one
/// ZALSALIO.p007_FriendOp message through WCGSubDealer, and every handler returns at once on a null
/// message. The three list replies store their data in WCGFriendMgr and then count a step in
/// reqPlayerInfoStepCounter, so a null message is never counted. The result replies build the
/// failure key from "#*friend_error_" plus the error code, so code 3 looks up "#*friend_error_3".
/// </summary>
public class WCGGSSubDealer_007_001_RetFriendList : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_001_RetFriendList>
{
	public WCGGSSubDealer_007_001_RetFriendList()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_001_RetFriendList _msg)
	{
		if(_msg == null)
		{
			return;
		}
		WCGSingleton<WCGFriendMgr>.instance.onGetFriendList(_msg.getFriendList());
		WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount();
	}
}

public class WCGGSSubDealer_007_002_RetFriendAppList : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_002_RetFriendAppList>
{
	public WCGGSSubDealer_007_002_RetFriendAppList()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_002_RetFriendAppList _msg)
	{
		if(_msg == null)
		{
			return;
		}
		// The application list is stored before the step is counted, the same order as the friend
		// list.
		WCGSingleton<WCGFriendMgr>.instance.onGetFriendAppList(_msg.getFriendApps());
		WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount();
	}
}

public class WCGGSSubDealer_007_003_RetAcceptFriendApp : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_003_RetAcceptFriendApp>
{
	public WCGGSSubDealer_007_003_RetAcceptFriendApp()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_003_RetAcceptFriendApp _msg)
	{
		if(_msg == null)
		{
			return;
		}
		if(_msg.getErrCode() != 0)
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*friend_error_" + _msg.getErrCode()));
			return;
		}
		// The player name from the reply is passed to getLanguage along with the success key.
		WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*accpet_friend_app_success", _msg.getPlayerName()));
	}
}

public class WCGGSSubDealer_007_004_RetReCommandList : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_004_RetReCommandList>
{
	public WCGGSSubDealer_007_004_RetReCommandList()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_004_RetReCommandList _msg)
	{
		if(_msg == null)
		{
			return;
		}
		WCGSingleton<WCGFriendMgr>.instance.onGetRecommandList(_msg.getRecommendList());
		WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount();
	}
}

public class WCGGSSubDealer_007_005_RetApplyForAdd : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_005_RetApplyForAdd>
{
	public WCGGSSubDealer_007_005_RetApplyForAdd()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_005_RetApplyForAdd _msg)
	{
		if(_msg == null)
		{
			return;
		}
		if(_msg.getErrCode() != 0)
		{
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*friend_error_" + _msg.getErrCode()),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			// Besides the message box, ON_FRIEND_SEND_FAIL is broadcast with the target uid in a
			// one-element object array.
			WinMsg.SendMsg(WinMsgType.ON_FRIEND_SEND_FAIL, new object[] {_msg.getTargetUid()});
			return;
		}
		// When a battle stage instance exists, the success notice goes through it; otherwise it
		// appears as a center tip.
		if(_AWCGGStageBattle.instance != null)
		{
			_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*apply_for_add_success"));
		}else
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*apply_for_add_success"));
		}
	}
}

public class WCGGSSubDealer_007_006_RetRejectFriendApp : WCGSubDealer<ZALSALIO.p007_FriendOp.ZALSALIO_007_006_RetRejectFriendApp>
{
	public WCGGSSubDealer_007_006_RetRejectFriendApp()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p007_FriendOp.ZALSALIO_007_006_RetRejectFriendApp _msg)
	{
		if(_msg == null)
		{
			return;
		}
		if(_msg.getErrCode() != 0)
		{
			// A failed reject shows a one-button box; a successful one changes nothing in this
			// handler.
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*friend_error_" + _msg.getErrCode()),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			return;
		}
	}
}
