/*
 * Shows one shared instance that redraws its chat grid from the guild manager's chat list whenever
 * the chat-list message arrives. It first draws the cached list and then asks the server to load
 * the chat. Text from the send button and recorded voice from sendAudioChat both go through
 * _doSendChat, which checks for empty content, text length and cooldown, then starts the cooldown
 * and sends the request. The voice recorder is shown and hidden with this tab, and the input box
 * is cleared on each showing.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// Chat tab of the guild screen: the guild's chat, asked for again at each showing and redrawn on
/// each new message, with the text input and the voice recorder. Sending waits out the guild chat
/// cooldown.
/// </summary>
public class WCGGGUIWndGuildMemberChat : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildMemberChat>
{
    private static WCGGGUIWndGuildMemberChat _g_instance = new WCGGGUIWndGuildMemberChat();

    private WCGGGUIWndGuildMemChatGrid _m_wChatGrid;
    private WCGGGUIWndVoiceInput _m_wVoiceInputWnd;

    protected WCGGGUIWndGuildMemberChat() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndGuildMemberChat instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuildMemberChat();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGuildMemberChat.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGuildMemberChat.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // This is unregistered in _onHideWnd, so chat changes stop redrawing the grid while the
        // tab is hidden.
        WinMsg.RegisterMsg(WinMsgType.ON_GUILD_CHAT_LIST_CHANGE, _onGuildChatListChg);

        if (_m_wChatGrid != null)
        {
            _m_wChatGrid.showWnd();
        }
        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.showWnd();
        }
        if (wnd.inputText != null)
        {
            // Clearing on each show means a draft typed before the tab was hidden is lost.
            wnd.inputText.text = string.Empty;
        }

        _refreshChatList();
        WCGSingleton<WCGGuildMgr>.instance.reqLoadGuildChatList();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_CHAT_LIST_CHANGE, _onGuildChatListChg);

        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.hideWnd();
        }
    }

    protected override void _onReset()
    {
        if (_m_wChatGrid != null)
        {
            _m_wChatGrid.resetWnd();
        }
        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wChatGrid != null)
        {
            _m_wChatGrid.discard();
        }
        _m_wChatGrid = null;

        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.discard();
        }
        _m_wVoiceInputWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoMemChatGrid != null)
        {
            _m_wChatGrid = new WCGGGUIWndGuildMemChatGrid(wnd.monoMemChatGrid);
        }
        if (wnd.monoVoiceInput != null)
        {
            _m_wVoiceInputWnd = new WCGGGUIWndVoiceInput(wnd.monoVoiceInput, new GuildVoiceInput());
        }

        // Bound once at init; the handler reads the input box at click time.
        ALUGUICommon.combineBtnClick(wnd.btnSend, _onClickSendButton);
    }

    /// <summary>
    /// A recorded voice message is sent while the tab is open; later ones are dropped.
    /// </summary>
    public void sendAudioChat(WCGVoiceMsg _audio)
    {
        if (_audio == null || wnd == null || !isShow)
        {
            return;
        }

        // The voice content is the message's JSON string, and the VOICE type lets it skip the text
        // length limit in _doSendChat.
        _doSendChat(_audio.genVoiceJsonString(), EWCGChatMsgType.VOICE);
    }

    private void _onClickSendButton(GameObject _go)
    {
        if (wnd == null || wnd.inputText == null)
        {
            return;
        }

        // The box is cleared only when the send was accepted, so text refused for length or
        // cooldown stays in place to be edited or sent again.
        if (_doSendChat(wnd.inputText.text, EWCGChatMsgType.TEXT))
        {
            wnd.inputText.text = string.Empty;
        }
    }

    private bool _doSendChat(string _chatContent, EWCGChatMsgType _msgType)
    {
        // This check covers both types, so a voice message whose JSON string is empty is refused
        // too.
        if (string.IsNullOrEmpty(_chatContent))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_can_not_be_null"));
            return false;
        }

        // The length limit applies only to text; the voice description may be longer.
        if (_msgType == EWCGChatMsgType.TEXT && _chatContent.Length > WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length)
        {
            // The limit fills the tip's {0}; with a limit of 100, a 101-character text shows this
            // tip, returns false and sends nothing.
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_characters_length_fail"), WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length));
            return false;
        }

        // The cooldown is checked only after the content checks, so a refused message never starts
        // a cooldown.
        if (!WCGSingleton<WCGGuildMgr>.instance.canSendChat())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*send_chat_cd"));
            return false;
        }

        // The cooldown starts before the request, so a second click straight after is refused by
        // canSendChat without waiting for the server.
        WCGSingleton<WCGGuildMgr>.instance.setSendChatCD();
        WCGSingleton<WCGGuildMgr>.instance.reqReqSendGuildChat(_chatContent, _msgType);
        return true;
    }

    private void _refreshChatList()
    {
        // The guard matches the member tab: without a grid or a guild, the grid is left unchanged.
        if (_m_wChatGrid == null || !WCGSingleton<WCGGuildMgr>.instance.HasGuild())
        {
            return;
        }
        _m_wChatGrid.setChatList(WCGSingleton<WCGGuildMgr>.instance.guild.chatList);
    }

    private void _onGuildChatListChg(params object[] _objs)
    {
        _refreshChatList();
    }
}
