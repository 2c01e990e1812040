/*
 * Fills one chat bubble from a chat record: the sender's icon through a player-icon subwindow, the
 * text, the converted time, message-type parts and, for voice messages, the audio length, unread
 * mark and playing state. Clicking the audio button marks a friend's message read, plays the audio
 * and schedules a task that restores the idle audio display after the audio length. The bubble
 * keeps the record it last received for the click handler and the chatInfo getter.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndFriendChatContent : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoFriendChatContent>
{
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    private WCGFriendChatInfo _m_ciChatInfo;
    //----------------------------------------------------------
    public WCGGGUIWndFriendChatContent(WCGGGUIMonoFriendChatContent _wnd)
        : base(_wnd)
    {}

    public WCGFriendChatInfo chatInfo
    {
        get { return _m_ciChatInfo; }
    }

    protected override void _onShowWnd()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.showWnd();
        }
    }

    protected override void _onHideWnd()
    {}

    protected override void _onReset()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }

        _m_wPlayerIcon = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.monoPlayerIcon)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
        }

        ALUGUICommon.combineBtnClick(wnd.btnPlayAudio, _onClickPlayerAudioButton);
    }

    public void setChatConent(WCGFriendChatInfo _chatInfo)
    {
        if (null == wnd)
        {
            return;
        }

        // Stored before the null check, so a null record clears what chatInfo returns while
        // leaving the previous texts on screen.
        _m_ciChatInfo = _chatInfo;

        if (null == _chatInfo)
        {
            return;
        }

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.showWnd();
            _m_wPlayerIcon.setPlayerInfo(
                _chatInfo.icon,
                _chatInfo.name,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _chatInfo.uId),
                _chatInfo.iconBgk);
        }
        
        ALUGUICommon.setLabelTxt(wnd.txtContent, _chatInfo.content);
        ALUGUICommon.setLabelTxt(wnd.txtTime, WCGSingleton<WCGCharacterDetermineMgr>.instance.showTranfromTime(_chatInfo.overTime));

        // The shower for this message type switches its own object lists on and off; a type
        // without one leaves those objects as they were.
        WCGChatMsgTypeShow  _shower = wnd.getChatMsgTypeShow(_chatInfo.msgType);
        if(_shower != null)
        {
            ALUGUICommon.setGameObjEnable(_shower.showList, true);
            ALUGUICommon.setGameObjEnable(_shower.hideList, false);
        }

        ALUGUICommon.setLabelTxt(wnd.txtAudioTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*timesecond", _chatInfo.audioTime));
        // The unread mark appears only for voice messages whose ID is not yet recorded as read.
        ALUGUICommon.setGameObjEnable(wnd.unreadMark, _chatInfo.msgType == EWCGChatMsgType.VOICE
            && WCGFriendChatSetting.instance.isReadChat(_chatInfo.id) == false);

        _onRefreshAudioPlayShow(false);

        // Runs last so the size fix sees the final texts and enabled parts.
        _fixSize();
    }

    private void _fixSize()
    {
        if (wnd == null || wnd.transformSizeFix == null)
            return;

        wnd.transformSizeFix.fixTransformSize();
    }

    private void _onClickPlayerAudioButton(GameObject _go)
    {
        if (_m_ciChatInfo == null)
            return;

        // Only friend messages are recorded as read; the mark on this bubble is hidden either way.
        if(_m_ciChatInfo.senderType == EWCGFriendChatSender.FRIEND)
        {
            WCGFriendChatSetting.instance.addReadChatId(_m_ciChatInfo.id);
        }
        ALUGUICommon.setGameObjEnable(wnd.unreadMark, false);
        _onRefreshAudioPlayShow(true);
        _m_ciChatInfo.playAudio();

        // The task fires after audioTime and switches the display back to idle, using whatever
        // record the bubble holds when it runs.
        ALMonoTaskMgr.instance.addMonoTask(
            ALCommonActionMonoTask.createCommonActionTask(() =>
            {
                _onRefreshAudioPlayShow(false);
            }
            ),
            _m_ciChatInfo.audioTime);
    }

    private void _onRefreshAudioPlayShow(bool _isPlaying)
    {
        // Non-voice messages hide both audio states; for voice, exactly one of playing and idle is
        // shown.
        if(_m_ciChatInfo.msgType != EWCGChatMsgType.VOICE)
        {
            ALUGUICommon.setGameObjEnable(wnd.audioPlayShow, false);
            ALUGUICommon.setGameObjEnable(wnd.audioPlayHide, false);
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.audioPlayShow, _isPlaying);
        ALUGUICommon.setGameObjEnable(wnd.audioPlayHide, !_isPlaying);
    }
}
