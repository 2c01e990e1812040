/*
 * A popup with the profile of a player picked from chat, plus add-friend, view-details and report
 * buttons. setChatPlayer takes the server's other-user reply, fills the icon, grade and guild
 * sub-views, sets the friend buttons and the report cooldown end, and then shows the window. While
 * the window is shown, a per-frame task switches between the report button and its cooldown twin
 * by comparing server seconds with that end time. A friend-send failure for this player resets the
 * friend buttons. reportPlayer and setReportEndTime act only while the window is shown for the
 * same uid.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using ZALSALIO.p026_ChatOp;

public class WCGGUIWndChatPlayer : _AWCGGGUIBasicWnd<WCGGUIMonoChatPlayer>
{
	WCGGGUIWndPlayerIcon _m_wPlayerIcon;
	WCGGGUIWndGradeIcon _m_wGradeIcon;
	WCGGGUIWndGuildIcon _m_wGuildIcon;
	/// <summary>
	/// Uid of the displayed player; zero means none is set, and showPlayerInfo then hides the
	/// window.
	/// </summary>
	long _m_lGameUid;
	string _m_sPlayerName;
	/// <summary>
	/// Report cooldown end, in the same seconds that server time yields after division by 1000.
	/// </summary>
	int _m_iChatReportCDTime;
	WCGMonoTaskFrameCall _m_ftFrameTask;
	static WCGGUIWndChatPlayer _g_instance = new WCGGUIWndChatPlayer();
	public static WCGGUIWndChatPlayer instance { get { return _g_instance; } }
	protected override string _monoAssetPath { get { return WCGGUIMonoChatPlayer.assetPath; } }
	protected override string _monoObjName { get { return WCGGUIMonoChatPlayer.objName; } }
	protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	public WCGGUIWndChatPlayer() : base(EALUIWndLayer.NORMAL) 
	{
		_m_lGameUid = 0;
		_m_sPlayerName = string.Empty;
	}

	protected override void _onShowWnd()
	{
		// The failure handler is registered on show and unregistered on hide, so it only reacts
		// while the popup is visible.
		WinMsg.RegisterMsg(WinMsgType.ON_FRIEND_SEND_FAIL, _onFriendSendFail);

		// Restarting the frame task on each show keeps the report buttons updated every frame
		// while visible; hide discards it.
		_initUpdateTask();
	}
	protected override void _onHideWnd() 
	{
		WinMsg.UnregisterMsg(WinMsgType.ON_FRIEND_SEND_FAIL, _onFriendSendFail);

		_discardUpdateTask();
	}
	protected override void _onReset()
	{
        if (_m_wPlayerIcon != null) { _m_wPlayerIcon.resetWnd(); }
        if (_m_wGradeIcon != null) { _m_wGradeIcon.resetWnd(); }
        if (_m_wGuildIcon != null) { _m_wGuildIcon.resetWnd(); }
    }
	protected override void _onDiscard()
	{
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
            _m_wPlayerIcon = null;
        }
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.discard();
            _m_wGradeIcon = null;
        }
        if (_m_wGuildIcon != null)
        {
            _m_wGuildIcon.discard();
            _m_wGuildIcon = null;
        }
    }
	protected override void _onWndInitDone()
	{
        if (null != wnd._m_monoPlayerIcon)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd._m_monoPlayerIcon);
        }
        if (null != wnd._m_monoGradeIcon)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd._m_monoGradeIcon);
        }
        if (null != wnd._m_monoGuildIcon)
        {
            _m_wGuildIcon = new WCGGGUIWndGuildIcon(wnd._m_monoGuildIcon);
        }

        if (null != wnd.btnApplyFriend)
        {
            ALUGUICommon.combineBtnClick(wnd.btnApplyFriend, _onClickApplyFriend);
        }
        if (null != wnd.btnLookPlayer)
        {
            ALUGUICommon.combineBtnClick(wnd.btnLookPlayer, _onClickLookPlayer);
        }

        if (null != wnd.btnReportPlayer)
        {
            ALUGUICommon.combineBtnClick(wnd.btnReportPlayer, _onClickReport);
        }

        ALUGUICommon.combineBtnClick(wnd.btnQuitMask, _onClickCloseButton);
    }

    public void showPlayerInfo()
    {
        if (_m_lGameUid == 0)
        {
            hideWnd();
            return;
        }
        showWnd();
    }

	public void setChatPlayer(ZALSALIO_026_001_RetOtherUser _msg)
	{
        _m_lGameUid = _msg.getGameUid();
        _m_sPlayerName = _msg.getName();

        if (_m_wPlayerIcon != null)
		{
            _m_wPlayerIcon.setPlayerInfo(_getPlayerIcon(_msg.getIcon()), _msg.getName(), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _msg.getGameUid())
                , _getIconBgk(_msg.getIconBgk()));
            _m_wPlayerIcon.setPlayerLvl(_msg.getLvl());
        }
		if (_m_wGradeIcon != null)
		{
            _m_wGradeIcon.setGrades(_msg.getGrade(), _msg.getStarHoners(), _msg.getLegeondScore());
		}
		if (_m_wGuildIcon != null)
		{
			// A guild id of zero or less means no guild, and the parameterless setGuild handles
			// that case.
			if (_msg.getGuildId() > 0)
			{
                _m_wGuildIcon.setGuild(_msg.getGuildId(), _msg.getGuildLvl(), _msg.getGuildName(), _msg.getGuildIcon());
			}
			else
			{
				_m_wGuildIcon.setGuild();
			}
		}

		_checkFriendBtn(_msg.getGameUid(), _msg.getPlayerFriendType());

		_m_iChatReportCDTime = _msg.getReportEndTime();

		showWnd();
	}

    void _onClickLookPlayer(GameObject _obj)
    {
        if (!_isOtherPlayer())
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cannot_lookup_info_self"));
			return;
		}
        WCGSingleton<WCGOtherPlayerMgr>.instance.reqLookUpOtherPlayerInfo(_m_lGameUid, EWCGPlayerDetailsType.NORMAL_PLAYER);
    }

	void _onClickApplyFriend(GameObject _obj)
	{
		if (!_isOtherPlayer())
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cannot_apply_friend_self"));
			return;
		}

		// The friend buttons are switched before the request is sent: uid 0 skips the self check
		// and type 1 is the friend state given. If sending fails, _onFriendSendFail resets them
		// with type 0.
		_checkFriendBtn(0, 1);

		WCGGSClientListener.sendMsgByLog(WCGGSWriter_007_FriendOp.make_005_ReqApplyForAdd(_m_lGameUid));
	}

	bool _checkReportCD()
	{
		// True once server seconds reach the stored end, e.g. a tag of 10,000,000 gives 10,000,
		// which passes an end of 10,000 but not one of 10,001.
		return (WCGFpsAndPingMgr.instance.serverTimeTag / 1000) >= _m_iChatReportCDTime;
	}

	void _onClickReport(GameObject _go)
	{
		// Clicks during the cooldown are ignored; the frame task already shows the cooldown button
		// instead.
		if (!_checkReportCD()) { return; }

		WCGGSClientListener.sendMsgByLog(WCGGSWriter_026_ChatOp.make_002_ReqChatReport(_m_lGameUid));
	}

    void _onClickCloseButton(GameObject _go)
    {
        // Closing rolls back the UI queue to the world-chat player-info node, not just the newest
        // node.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueWorldChatPlayerInfoNode));
    }

    public void reportPlayer(long _reportUid)
    {
        if (!isShow) { return; }
        if (_reportUid != _m_lGameUid) { return; }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueReportNode(EReportStage.CHAT, _m_sPlayerName, _onConfirmReport));
    }

    public void setReportEndTime(long _reportUid, int _cdEndTime)
	{
        if (!isShow) { return; }
        if (_reportUid != _m_lGameUid) { return; }
		
		_m_iChatReportCDTime = _cdEndTime;

        _initUpdateTask();
    }

    void _onConfirmReport(List<EReportType> _typeList, string _content)
	{
		if (_typeList == null) { return; }

		// The report types become a bit mask in which each enum value n sets bit n, e.g. values 0
		// and 2 give 1 | 4 = 5. Duplicates set the same bit only once, and an empty list sends 0.
		int _type = 0;
		for (int index = 0; index < _typeList.Count; index++)
		{
            _type |= (1 << (int)_typeList[index]);
		}
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_026_ChatOp.make_007_ReqReport(_m_lGameUid, _type, _content));

		//设置时间
		_discardUpdateTask();
		// The frame task is stopped first, or it would switch the report button back on the next
		// frame; setReportEndTime restarts it once a new end time is given.
		ALUGUICommon.setGameObjDisable(wnd.btnReportPlayer);
		ALUGUICommon.setGameObjEnable(wnd.btnReportPlayerCD);
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_026_ChatOp.make_003_ReqSetChatReportEndTime(_m_lGameUid));
    }

    bool _isOtherPlayer()
	{
		return _m_lGameUid != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID;
	}

    WCGGTextureIndex _getPlayerIcon(long _icon)
    {
        WCGPlayerIconRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_icon);
        if (refObj != null) { return refObj.texIcon; }
        refObj = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon);
        if (refObj == null) { return null; }
        return refObj.texIcon;
    }
    private WCGIconBgk _getIconBgk(long _iconBgk)
    {
        return WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_iconBgk, true);
    }
    void _checkFriendBtn(long _uid, int _type)
	{
		ALUGUICommon.setGameObjDisable(wnd.btnApplyFriend);
		ALUGUICommon.setGameObjDisable(wnd.btnIsApplyed);
		ALUGUICommon.setGameObjDisable(wnd.btnIsFriend);
		// All three buttons are hidden first, and viewing oneself leaves them hidden. Any type
		// other than applied or friend shows the apply button.
		if ((_uid > 0) && WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_uid))
		{
			return;
		}
		EWCGPlayerFriendType _type_friend = (EWCGPlayerFriendType)_type;
		if (_type_friend == EWCGPlayerFriendType.IS_APPLYED)
		{
			ALUGUICommon.setGameObjEnable(wnd.btnIsApplyed);
		}
		else if (_type_friend == EWCGPlayerFriendType.IS_FRIEND)
		{
			ALUGUICommon.setGameObjEnable(wnd.btnIsFriend);
		}
		else
		{
			ALUGUICommon.setGameObjEnable(wnd.btnApplyFriend);
		}
	}

	void _btnReportCdShow()
	{
		if (_checkReportCD())
		{
			ALUGUICommon.setGameObjEnable(wnd.btnReportPlayer);
			ALUGUICommon.setGameObjDisable(wnd.btnReportPlayerCD);
		}
		else
		{
			ALUGUICommon.setGameObjDisable(wnd.btnReportPlayer);
			ALUGUICommon.setGameObjEnable(wnd.btnReportPlayerCD);
		}
	}

	void _initUpdateTask()
	{
		_discardUpdateTask();
		// Discarding first keeps only one frame task alive, even when this is called on show and
		// again from setReportEndTime.
		_m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
	}

	void _discardUpdateTask()
	{
		if (_m_ftFrameTask != null)
		{
			_m_ftFrameTask.discard();
		}
		_m_ftFrameTask = null;
	}

	void _onTimerUpdate()
	{
		_btnReportCdShow();
	}

    void _onFriendSendFail(params object[] _objs)
    {
        // The first argument is the target uid; failures for another player are ignored, and for
        // this one the buttons are reset with type 0.
        long _playerGameUid = (long)_objs[0];
        if (_playerGameUid != _m_lGameUid) { return; }
        _checkFriendBtn(0, 0);
    }
}
