/*
 * Builds two content views at init, one per layout. On each setChatContent it enables only the
 * layout matching the message's isSelf flag and fills that layout's view, while the other view
 * keeps what it last showed. Reset and discard pass down to both views, and discard then drops
 * them, so a later setChatContent finds them null and only toggles the layouts.
 */
using GarvaFen;

/// <summary>
/// One row of the guild chat: the player's own messages in the self layout, the others' in the
/// other layout.
/// </summary>
public class WCGGGUIWndGuildMemChatItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGuildMemChatItem>
{
    /// <summary>
    /// Created in _onWndInitDone only when the mono supplies the matching content object, and left
    /// null otherwise.
    /// </summary>
    private WCGGGUIWndGuildMemChatContent _m_wSelfContent;
    private WCGGGUIWndGuildMemChatContent _m_wOtherContent;

    public WCGGGUIWndGuildMemChatItem(WCGGGUIMonoGuildMemChatItem _wnd) : base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wSelfContent != null)
        {
            _m_wSelfContent.resetWnd();
        }
        if (_m_wOtherContent != null)
        {
            _m_wOtherContent.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wSelfContent != null)
        {
            _m_wSelfContent.discard();
        }
        _m_wSelfContent = null;

        if (_m_wOtherContent != null)
        {
            _m_wOtherContent.discard();
        }
        _m_wOtherContent = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoSelfChatContent != null)
        {
            _m_wSelfContent = new WCGGGUIWndGuildMemChatContent(wnd.monoSelfChatContent);
        }
        if (wnd.monoOtherChatContent != null)
        {
            _m_wOtherContent = new WCGGGUIWndGuildMemChatContent(wnd.monoOtherChatContent);
        }
    }

    public void setChatContent(WCGGuildChatInfo _chatInfo)
    {
        if (null == wnd || null == _chatInfo)
        {
            return;
        }

        // Both toggles run before the view null check, so a row whose view is missing still shows
        // the right layout, just unfilled.
        ALUGUICommon.setGameObjEnable(wnd.goSelfChat, _chatInfo.isSelf);
        ALUGUICommon.setGameObjEnable(wnd.goOtherChat, !_chatInfo.isSelf);

        // A true isSelf picks the self view under goSelfChat, and a false one picks the other view
        // under goOtherChat, matching the two enables above.
        WCGGGUIWndGuildMemChatContent content = _chatInfo.isSelf ? _m_wSelfContent : _m_wOtherContent;
        if (content != null)
        {
            content.showWnd();
            content.setChatContent(_chatInfo);
        }
    }
}
