/*
 * Wraps the chat message grid. Each received line becomes a new item from the base container's
 * addItemWnd, filled with channel type, sender and text, while the lifecycle hooks add nothing of
 * their own.
 */
using UnityEngine;
using UnityEngine.UI;


using GarvaFen;

public class WCGGGUIWndQuickChatGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonQuickChatItem, WCGGGUIMonoQuickChatGrid, WCGGGUIWndCommonQuickChatSubWnd>
{
    private WCGGGUIWndCommonQuickChatSubWnd                         _m_wChatItemWnd;

    public WCGGGUIWndQuickChatGrid(WCGGGUIMonoQuickChatGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndCommonQuickChatSubWnd _createItemWnd(WCGGGUIMonoCommonQuickChatItem _itemMono)
    {
        return new WCGGGUIWndCommonQuickChatSubWnd(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {

    }

    protected override void _onDiscard()
    {

    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }

    /// <summary>
    /// Every call adds a fresh item and never reuses one; if the container returns none, an error
    /// is logged and the line is dropped.
    /// </summary>
    public void addNewChatInfo(string _playerName, int _type, string _context)
    {
        _m_wChatItemWnd = addItemWnd();
        if (_m_wChatItemWnd == null)
        {
            Debug.LogError("add ChatItemWnd wnd faild!!");
            return;
        }

        _m_wChatItemWnd.setChatItemRef(_type, _playerName, _context);
    }
}
