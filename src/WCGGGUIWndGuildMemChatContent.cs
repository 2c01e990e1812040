/*
 * Fills one guild chat row from a chat info: the sender's icon and grade, post name, text, time
 * label, voice length, and the parts that the message type shows or hides. The chat info that
 * setChatContent stores drives the click handlers. Playing a voice message records it as read,
 * hides the unread mark and switches the row to its playing look, and a delayed task switches it
 * back after the audio length. Tapping another member's row opens his detail node if the player is
 * cached, or asks the server for him otherwise.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// One guild chat bubble: the sender's icon, grade and post, the text or voice message and how
/// long ago it was sent. A voice message plays on tap and is marked unread until then (for the
/// other members' messages). Tapping the sender opens his details.
/// </summary>
public class WCGGGUIWndGuildMemChatContent : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGuildMemChatContent>
{
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    private WCGGGUIWndGradeIcon _m_wGradeIcon;
    /// <summary>
    /// The click handlers read this and do nothing while it is null.
    /// </summary>
    private WCGGuildChatInfo _m_ciChatInfo;

    public WCGGGUIWndGuildMemChatContent(WCGGGUIMonoGuildMemChatContent _wnd) : base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.showWnd();
        }
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;

        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.discard();
        }
        _m_wGradeIcon = null;
        _m_ciChatInfo = null;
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
        if (null != wnd.monoGradeIcon)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }

        ALUGUICommon.combineBtnClick(wnd.btnPlayAudio, _onClickPlayAudioButton);
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    public void setChatContent(WCGGuildChatInfo _chatInfo)
    {
        // Stored before the null checks, so a null info also clears what the handlers act on.
        _m_ciChatInfo = _chatInfo;
        if (null == wnd || null == _chatInfo)
        {
            return;
        }

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.showWnd();
            _m_wPlayerIcon.setPlayerInfo(_chatInfo.icon, _chatInfo.name, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _chatInfo.uId), _chatInfo.iconBgk);
        }
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.setGrades(_chatInfo.gradeId, _chatInfo.starHoner, _chatInfo.legeondScore);
        }

        ALUGUICommon.setLabelTxt(wnd.txtChat, _chatInfo.chatContent);
        ALUGUICommon.setLabelTxt(wnd.txtChatTime, WCGSingleton<WCGCharacterDetermineMgr>.instance.showTranfromTime(_chatInfo.overTime));
        // The post label key is built from the post value; post 2 looks up #*GuildPost_2.
        ALUGUICommon.setLabelTxt(wnd.txtGuildPos, WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*GuildPost_{0}", _chatInfo.guildPost)));

        // Each message type switches its own objects on and off; types with no entry change nothing.
        WCGChatMsgTypeShow shower = wnd.getChatMsgTypeShow(_chatInfo.msgType);
        if (shower != null)
        {
            ALUGUICommon.setGameObjEnable(shower.showList, true);
            ALUGUICommon.setGameObjEnable(shower.hideList, false);
        }

        // The voice length label is filled for every message type.
        ALUGUICommon.setLabelTxt(wnd.txtAudioTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*timesecond", _chatInfo.audioTime));
        // The unread mark needs all three: a voice message, sent by another member, whose id the
        // chat settings have not recorded as read.
        ALUGUICommon.setGameObjEnable(wnd.unreadMark, _chatInfo.msgType == EWCGChatMsgType.VOICE
            && !_chatInfo.isSelf
            && WCGGuildMemChatSetting.instance.isReadChat(_chatInfo.id) == false);

        // Every refill starts in the not-playing look.
        _refreshAudioPlayShow(false);

        // Runs last, after every label and object has been set.
        if (wnd.transformSizeFix != null)
        {
            wnd.transformSizeFix.fixTransformSize();
        }
    }

    private void _onClickPlayAudioButton(GameObject _go)
    {
        if (_m_ciChatInfo == null || _m_ciChatInfo.msgType != EWCGChatMsgType.VOICE)
        {
            return;
        }

        // Own messages are not recorded as read; the unread-mark rule above already excludes them.
        if (!_m_ciChatInfo.isSelf)
        {
            WCGGuildMemChatSetting.instance.addReadChatId(_m_ciChatInfo.id);
        }
        ALUGUICommon.setGameObjEnable(wnd.unreadMark, false);
        _refreshAudioPlayShow(true);
        _m_ciChatInfo.playAudio();

        // The playing state lasts the message's length.
        ALMonoTaskMgr.instance.addMonoTask(
            ALCommonActionMonoTask.createCommonActionTask(() =>
            {
                _refreshAudioPlayShow(false);
            }),
            _m_ciChatInfo.audioTime);
    }

    private void _refreshAudioPlayShow(bool _isPlaying)
    {
        if (null == wnd || null == _m_ciChatInfo)
        {
            return;
        }

        // Non-voice messages hide both audio-state objects.
        if (_m_ciChatInfo.msgType != EWCGChatMsgType.VOICE)
        {
            ALUGUICommon.setGameObjEnable(wnd.audioPlayShow, false);
            ALUGUICommon.setGameObjEnable(wnd.audioPlayHide, false);
            return;
        }

        // For voice messages exactly one of the two objects is on: the playing one while playing,
        // the other one otherwise.
        ALUGUICommon.setGameObjEnable(wnd.audioPlayShow, _isPlaying);
        ALUGUICommon.setGameObjEnable(wnd.audioPlayHide, !_isPlaying);
    }

    private void _onClickSelectButton(GameObject _go)
    {
        // Tapping your own message does nothing.
        if (_m_ciChatInfo == null || _m_ciChatInfo.isSelf)
        {
            return;
        }

        OtherPlayerInfo info = WCGSingleton<WCGOtherPlayerMgr>.instance.getOtherPlayer(_m_ciChatInfo.uId);
        if (info != null)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGuildMemberDetailNode(info));
        }
        else
        {
            // An uncached player is looked up by uid with the guild-chat detail type; this branch
            // does not open a detail view.
            WCGSingleton<WCGOtherPlayerMgr>.instance.reqLookUpOtherPlayerInfo(_m_ciChatInfo.uId, EWCGPlayerDetailsType.GUILD_CHAT);
        }
    }
}
