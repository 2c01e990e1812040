/*
 * Wraps the big horn banner as a sub-window: on init it creates one chat item view, and
 * setChatItem fills it with a message. Its show, hide and reset hooks do nothing, so the parent
 * chat window decides when the banner appears and times it.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGUIWndChatBigHorn : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoChatBigHorn>
{
    private WCGGUIWndChatItemInfo _m_wChatItemInfo;

    public WCGGUIWndChatBigHorn(WCGGGUIMonoChatBigHorn _wnd) : base(_wnd)
    {
    }

    protected override void _onDiscard()
    {
        if (_m_wChatItemInfo != null)
        {
            _m_wChatItemInfo.discard();
            _m_wChatItemInfo = null;
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null != wnd.monoChatItem)
        {
            _m_wChatItemInfo = new WCGGUIWndChatItemInfo(wnd.monoChatItem);
        }
    }

    /// <summary>
    /// Does nothing when the prefab had no chat item view.
    /// </summary>
    public void setChatItem(LANRARIAChatDataInfo _msgInfo)
    {
        if (_m_wChatItemInfo == null)
        {
            return;
        }
        _m_wChatItemInfo.setChatContent(_msgInfo);
    }
}
