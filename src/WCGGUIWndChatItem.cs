/*
 * Chat row views. Each row holds three alternative layouts, for own messages, other players'
 * messages and system messages, and shows one by scaling the others to zero. The player layout
 * fills in name, level, icon, grade, elapsed time and voice controls, and a click on the sender
 * asks to view that player. The system layout only sets text. Because rows are reused, setChatItem
 * switches layouts again on every refresh.
 */
using UnityEngine;
using GarvaFen;

public class WCGGUIWndChatItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoChatItem>
{
	WCGGUIWndChatItemInfo _m_wSelfChatItemInfo;
	WCGGUIWndChatItemInfo _m_wOtherChatItemInfo;
	WCGGUIWndChatItemSysInfo _m_wSysChatItemInfo;

    public WCGGUIWndChatItem(WCGGGUIMonoChatItem _wnd) : base(_wnd) { }
	protected override void _onDiscard()
	{
		if (_m_wSelfChatItemInfo != null)
		{
			_m_wSelfChatItemInfo.discard();
			_m_wSelfChatItemInfo = null;
		}
		if (_m_wOtherChatItemInfo != null)
		{
			_m_wOtherChatItemInfo.discard();
			_m_wOtherChatItemInfo = null;
		}
		if (_m_wSysChatItemInfo != null)
		{
			_m_wSysChatItemInfo.discard();
			_m_wSysChatItemInfo = null;
		}
	}
	protected override void _onHideWnd(){ }
	protected override void _onReset()
	{
		if (_m_wSelfChatItemInfo != null)
		{
			_m_wSelfChatItemInfo.resetWnd();
		}
		if (_m_wOtherChatItemInfo != null)
		{
			_m_wOtherChatItemInfo.resetWnd();
		}
		if (_m_wSysChatItemInfo != null)
		{
			_m_wSysChatItemInfo.resetWnd();
		}
	}
	protected override void _onShowWnd() { }
	protected override void _onWndInitDone()
	{
		if (null == wnd) { return; }

		// Each layout wrapper exists only if the prefab links its mono, which is why the code
		// below null-checks all three.
		if (wnd.monoChatItemSelf != null)
        {
            _m_wSelfChatItemInfo = new WCGGUIWndChatItemInfo(wnd.monoChatItemSelf);
        }

		if (wnd.monoChatItemOther != null)
        {
            _m_wOtherChatItemInfo = new WCGGUIWndChatItemInfo(wnd.monoChatItemOther);
        }

		if (wnd.monoChatItemSys != null)
        {
            _m_wSysChatItemInfo = new WCGGUIWndChatItemSysInfo(wnd.monoChatItemSys);
        }
    }

	public void setChatItem(LANRARIAChatDataInfo _msgInfo)
	{
		if (_msgInfo == null) { return; }

		// System messages hide the self and other layouts, then return early.
		if (_msgInfo.msgFlag == EWCGChatMsgFlag.SYS)
		{
			if (_m_wSelfChatItemInfo != null && null != _m_wSelfChatItemInfo.wnd) { ALUGUICommon.setUIObjScale(_m_wSelfChatItemInfo.wnd, 0); }
			if (_m_wOtherChatItemInfo != null && null != _m_wOtherChatItemInfo.wnd) { ALUGUICommon.setUIObjScale(_m_wOtherChatItemInfo.wnd, 0); }
			if (_m_wSysChatItemInfo == null) { return; }
			_m_wSysChatItemInfo.setContent(_msgInfo.msgContent);
			return;
		}
		
		// A reused row may still show the system layout from an earlier message, so it is hidden
		// before a player layout is chosen.
		if (_m_wSysChatItemInfo != null)
		{
			ALUGUICommon.setUIObjScale(_m_wSysChatItemInfo.wnd, 0);
		}

		WCGGUIWndChatItemInfo _showWnd = null;
		WCGGUIWndChatItemInfo _hideWnd = null;
		
		// The sender decides the layout: own messages use the self layout and hide the other one,
		// and messages from others do the reverse.
		if (_msgInfo.isSelf)
		{
			_showWnd = _m_wSelfChatItemInfo;
			_hideWnd = _m_wOtherChatItemInfo;
		}
		else
		{
			_showWnd = _m_wOtherChatItemInfo;
			_hideWnd = _m_wSelfChatItemInfo;
		}

		if (_hideWnd != null && null != _hideWnd.wnd)
		{
			ALUGUICommon.setUIObjScale(_hideWnd.wnd, 0);
		}

		// If the needed layout was never created, the row stays fully hidden.
		if (_showWnd == null) { return; }

		_showWnd.setChatContent(_msgInfo);
		// Scale is set back to 1 because an earlier message in this reused row may have set it to
		// 0.
		ALUGUICommon.setUIObjScale(_showWnd.wnd, 1);
		_showWnd.showWnd();
	}
}

public class WCGGUIWndChatItemInfo : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoChatItemInfo>
{
	LANRARIAChatDataInfo _m_diDataInfo;
	WCGGuiWndTexture _m_wtIconWnd;
	WCGGuiWndTexture _m_wIconBgkWnd;
    WCGGGUIWndGradeIcon _m_wGradeWnd;

    public WCGGUIWndChatItemInfo(WCGGGUIMonoChatItemInfo _wnd) : base(_wnd) { }

	protected override void _onDiscard()
	{
		_m_diDataInfo = null;

		if (_m_wtIconWnd != null)
		{
			_m_wtIconWnd.discard();
			_m_wtIconWnd = null;
		}
		if (_m_wIconBgkWnd != null)
		{
			_m_wIconBgkWnd.discard();
			_m_wIconBgkWnd = null;
		}
        if (_m_wGradeWnd != null)
        {
            _m_wGradeWnd.discard();
            _m_wGradeWnd = null;
        }
    }
	protected override void _onHideWnd() { }
	protected override void _onReset() { }
	protected override void _onShowWnd() { }
	protected override void _onWndInitDone()
	{
		// The null checks keep a second init from creating duplicate texture wrappers; the grade
		// icon is optional in the prefab.
		if (_m_wtIconWnd == null)
        {
            _m_wtIconWnd = new WCGGuiWndTexture(wnd.imgIcon);
		}
		if (_m_wIconBgkWnd == null)
        {
            _m_wIconBgkWnd = new WCGGuiWndTexture(wnd.imgIconBgk);
        }
        if (_m_wGradeWnd == null && null != wnd.monoGradeIcon)
        {
            _m_wGradeWnd = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }

        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickReqOtherPlayer);
        ALUGUICommon.combineBtnClick(wnd.btnPlayAudio, _onClickPlayerAudioButton);
    }

    public void setChatContent(LANRARIAChatDataInfo _msgInfo)
    {
        if (_msgInfo == null) { return; }
        _m_diDataInfo = _msgInfo;
        _setMsgInfo();
    }

    void _onClickReqOtherPlayer(GameObject obj)
    {
        // Own messages do nothing; for others, the sender uid is broadcast so a listener can open
        // that player's info.
        if (_m_diDataInfo == null || _m_diDataInfo.isSelf) { return; }
        WinMsg.SendMsg(WinMsgType.ON_SELECT_VIEW_OTHER_PLAYER, _m_diDataInfo.msgUid);
	}
    void _setIcon(long _icon)
    {
        if (_m_wtIconWnd == null) { return; }

        WCGPlayerIconRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_icon);
        // An unknown icon id falls back to the configured default icon; if that is missing too,
        // the previous texture stays.
        if (refObj == null)
        {
            refObj = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon);
            if (refObj == null) { return; }
        }
        WCGGTextureIndex texIcon = refObj.texIcon;
        if (texIcon == null) { return; }
        _m_wtIconWnd.setTexture(texIcon);
    }

    void _setIconBgk(long _iconBgk)
    {
        if (_m_wIconBgkWnd == null) { return; }

        WCGIconBgk refObj = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_iconBgk, true);
        if (refObj == null) { return; }
        _m_wIconBgkWnd.setTexture(refObj.texIdx);
    }

    void _setMsgInfo()
	{
        ALUGUICommon.setLabelTxt(wnd.txtPlayerId, _m_diDataInfo.msgUid);
        ALUGUICommon.setLabelTxt(wnd.txtContent, _m_diDataInfo.msgContent);
		// Elapsed seconds: serverTimeTag is divided by 1000 and msgTime is subtracted, e.g. a tag
		// of 5,000,000 and a msgTime of 4,880 give 5,000 − 4,880 = 120, which is cast to int for
		// the formatter.
		long _downTime = (long)WCGFpsAndPingMgr.instance.serverTimeTag/1000 - _m_diDataInfo.msgTime;
		ALUGUICommon.setLabelTxt(wnd.txtTime, WCGSingleton<WCGCharacterDetermineMgr>.instance.showTranfromTime((int)_downTime));

		// The small horn badge is scaled rather than disabled, and it is reset on every fill
		// because rows are reused.
		if (_m_diDataInfo.msgFlag == EWCGChatMsgFlag.SMALL_HORN)
		{
            ALUGUICommon.setUIObjScale(wnd.rectSmallHorn, 1);
		}
		else
		{
            ALUGUICommon.setUIObjScale(wnd.rectSmallHorn, 0);
		}

		ALUGUICommon.setLabelTxt(wnd.txtPlayerSex, string.Empty);
		ALUGUICommon.setLabelTxt(wnd.txtPlayerName, _m_diDataInfo.name);
		ALUGUICommon.setLabelTxt(wnd.txtPlayerLevel, _m_diDataInfo.level);

		_setIcon(_m_diDataInfo.icon);
		_setIconBgk(_m_diDataInfo.iconBgk);
        if (null != _m_wGradeWnd)
        {
            _m_wGradeWnd.setGrades(_m_diDataInfo.grade, _m_diDataInfo.starHoner, _m_diDataInfo.legendScore);
        }
        // The unread mark is visible only while the message has not been read.
        ALUGUICommon.setGameObjEnable(wnd.unreadMark, !_m_diDataInfo.isReaded);
        // Voice messages show the audio block and replace the content text set above with
        // voiceMsg.text; if voiceMsg is null, the plain content stays.
        if (_m_diDataInfo.msgType == EWCGChatMsgType.VOICE)
        {
            ALUGUICommon.setGameObjEnable(wnd.audioChatShow, true);
            ALUGUICommon.setGameObjEnable(wnd.audioChatHide, false);
            if (_m_diDataInfo.voiceMsg != null)
            {
                ALUGUICommon.setLabelTxt(wnd.txtAudioTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*timesecond", _m_diDataInfo.voiceMsg.durationSec));
                ALUGUICommon.setLabelTxt(wnd.txtContent, _m_diDataInfo.voiceMsg.text);
            }
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.audioChatShow, false);
            ALUGUICommon.setGameObjEnable(wnd.audioChatHide, true);
        }
    }

    void _onClickPlayerAudioButton(GameObject _go)
    {
        if (_m_diDataInfo == null) { return; }
        // The unread mark is hidden at once on click, before playback starts.
        ALUGUICommon.setGameObjDisable(wnd.unreadMark);
        _onRefreshAudioPlayShow(true);
        _m_diDataInfo.playAudio();
        // A delayed task sets the play indicator back, using voiceMsg.durationSec as the delay, so
        // it tracks the clip length.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            _onRefreshAudioPlayShow(false);
        }), _m_diDataInfo.voiceMsg.durationSec);
    }
    void _onRefreshAudioPlayShow(bool _isPlaying)
    {
        ALUGUICommon.setGameObjEnable(wnd.audioPlayShow, _isPlaying);
        ALUGUICommon.setGameObjEnable(wnd.audioPlayHide, !_isPlaying);
    }
}

public class WCGGUIWndChatItemSysInfo : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoChatItemSysInfo>
{
	public WCGGUIWndChatItemSysInfo(WCGGGUIMonoChatItemSysInfo _wnd) : base(_wnd) { }
	protected override void _onDiscard(){}
	protected override void _onHideWnd(){}
	protected override void _onReset(){}
	protected override void _onShowWnd(){}
	protected override void _onWndInitDone(){}

	public void setContent(string _content)
	{
        ALUGUICommon.setLabelTxt(wnd.txtContent, _content);
        // Scaling to 1 undoes the zero scale that setChatItem applies when this row last showed a
        // player message.
        ALUGUICommon.setUIObjScale(wnd, 1);
        showWnd();
    }
}
