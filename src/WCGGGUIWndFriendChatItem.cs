/*
 * Wraps one chat row holding two content bubbles, one for the player's own messages and one for
 * other senders. Both start hidden after initialization. setChatConent shows exactly one of them,
 * hides the other and passes the record to the shown one. Reset clears both bubbles and the stored
 * record.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndFriendChatItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoFriendChatItem>
{
    private WCGGGUIWndFriendChatContent _m_wSelfChatItem;
    private WCGGGUIWndFriendChatContent _m_wOtherChatItem;
    private WCGFriendChatInfo _m_ciChatInfo;

    //----------------------------------------------------------
    public WCGGGUIWndFriendChatItem(WCGGGUIMonoFriendChatItem _wnd)
        : base(_wnd)
    { }

    public WCGFriendChatInfo chatInfo { get { return _m_ciChatInfo; } }
    
    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {}

    protected override void _onReset()
    {
        if (_m_wSelfChatItem != null)
        {
            _m_wSelfChatItem.resetWnd();
        }

        if (_m_wOtherChatItem != null)
        {
            _m_wOtherChatItem.resetWnd();
        }

        // Clearing the record lets a pooled row report no chat until it is filled again.
        _m_ciChatInfo = null;
}

    protected override void _onDiscard()
    {
        if (_m_wSelfChatItem != null)
        {
            _m_wSelfChatItem.discard();
        }

        _m_wSelfChatItem = null;

        if (_m_wOtherChatItem != null)
        {
            _m_wOtherChatItem.discard();
        }

        _m_wOtherChatItem = null;

    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.monoSelfChat)
        {
            _m_wSelfChatItem = new WCGGGUIWndFriendChatContent(wnd.monoSelfChat);
            _m_wSelfChatItem.hideWnd();
        }

        if (null != wnd.monoOtherChat)
        {
            _m_wOtherChatItem = new WCGGGUIWndFriendChatContent(wnd.monoOtherChat);
            _m_wOtherChatItem.hideWnd();
        }
    }

    public void setChatConent(WCGFriendChatInfo _chatInfo)
    {
        _m_ciChatInfo = _chatInfo;
        // A null record is stored and nothing else changes, so the bubbles keep their previous
        // visibility.
        if (_chatInfo == null)
        {
            return;
        }

        // Only PLAYER uses the self bubble; every other sender type goes to the other bubble. Both
        // bubbles must exist here, since neither is null-checked.
        if(_chatInfo.senderType == EWCGFriendChatSender.PLAYER)
        {
            _m_wSelfChatItem.showWnd();
            _m_wSelfChatItem.setChatConent(_chatInfo);
            _m_wOtherChatItem.hideWnd();
        }
        else
        {
            _m_wSelfChatItem.hideWnd();
            _m_wOtherChatItem.showWnd();
            _m_wOtherChatItem.setChatConent(_chatInfo);
        }
    }
}
