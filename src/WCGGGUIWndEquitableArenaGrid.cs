/*
 * Builds one row wrapper per non-null arena info and keeps them in its own list, so the
 * EQUITABLE_INFO_REFRESH handler can find rows by arena type and redraw them. The handler is
 * registered when the container finishes initialising and removed on discard. initGrid empties
 * both the container and that list before filling them, so a second call replaces the rows instead
 * of adding to them; reset empties them the same way.
 */
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// The list of the equitable arenas, one row per arena; a row is redrawn when its arena's info is
/// refreshed.
/// </summary>
public class WCGGGUIWndEquitableArenaGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoEquitableArenaItem, WCGGGUIMonoEquitableArenaGrid, WCGGGUIWndEquitableArenaItem>
{
    /// <summary>
    /// Rows in the order they were added. It is null until init is done and again after discard,
    /// and while it is null initGrid and the refresh handler do nothing.
    /// </summary>
    private List<WCGGGUIWndEquitableArenaItem> _m_lItemList;

    public WCGGGUIWndEquitableArenaGrid(WCGGGUIMonoEquitableArenaGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndEquitableArenaItem _createItemWnd(WCGGGUIMonoEquitableArenaItem _itemMono)
    {
        return new WCGGGUIWndEquitableArenaItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        clearAll();
        if (_m_lItemList != null)
        {
            _m_lItemList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        WinMsg.UnregisterMsg(WinMsgType.EQUITABLE_INFO_REFRESH, _onRefreshEquitableInfo);
        if (_m_lItemList != null)
        {
            _m_lItemList.Clear();
        }
        _m_lItemList = null;
    }

    protected override void _onWndInitDone()
    {
        _m_lItemList = new List<WCGGGUIWndEquitableArenaItem>();
        WinMsg.RegisterMsg(WinMsgType.EQUITABLE_INFO_REFRESH, _onRefreshEquitableInfo);
    }

    public void initGrid(List<WCGEquitableArenaInfo> _infoList)
    {
        if (null == wnd || null == _m_lItemList)
        {
            return;
        }

        clearAll();
        _m_lItemList.Clear();

        if (null == _infoList)
        {
            return;
        }

        WCGGGUIWndEquitableArenaItem item = null;
        for (int i = 0; i < _infoList.Count; ++i)
        {
            if (_infoList[i] == null)
            {
                continue;
            }
            // If the container gives back no row, the loop stops and the remaining infos get no
            // row.
            item = addItemWnd();
            if (item == null)
            {
                return;
            }
            _m_lItemList.Add(item);
            item.showWnd();
            item.setInfo(_infoList[i]);
        }
    }

    private void _onRefreshEquitableInfo(params object[] _objs)
    {
        WCGEquitableArenaInfo info = _objs[0] as WCGEquitableArenaInfo;
        if (info == null || _m_lItemList == null)
        {
            return;
        }

        // Every row of the same arena type is redrawn, not only the first; a row whose info is
        // still null never matches.
        for (int i = 0; i < _m_lItemList.Count; ++i)
        {
            if (_m_lItemList[i].info != null && _m_lItemList[i].info.EquitableArenaType == info.EquitableArenaType)
            {
                _m_lItemList[i].setInfo(info);
            }
        }
    }
}
