using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// The guild list of the join and search windows. Rows are kept and reused: a shorter list hides
/// the rows it does not need. While shown, the rows' join buttons follow the player's join
/// requests.
/// </summary>
public class WCGGGUIWndGuildGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoGuildItem, WCGGGUIMonoGuildGrid, WCGGGUIWndGuildItem>
{
    private List<WCGGGUIWndGuildItem> _m_lItemList;

    public WCGGGUIWndGuildGrid(WCGGGUIMonoGuildGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndGuildItem _createItemWnd(WCGGGUIMonoGuildItem _itemMono)
    {
        return new WCGGGUIWndGuildItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_REQ_APPLY_JOIN_GUILD, _onReqApplyJoinGuild);
        WinMsg.RegisterMsg(WinMsgType.ON_RET_REQUEST_JOIN_GUILD_LIST, _onRetRequestJoinGuildList);
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_REQ_APPLY_JOIN_GUILD, _onReqApplyJoinGuild);
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_REQUEST_JOIN_GUILD_LIST, _onRetRequestJoinGuildList);
    }

    protected override void _onReset()
    {
        if (_m_lItemList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lItemList.Count; ++i)
        {
            _m_lItemList[i].resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        // The container discards the rows themselves.
        if (_m_lItemList != null)
        {
            _m_lItemList.Clear();
        }
        _m_lItemList = null;
    }

    protected override void _onWndInitDone()
    {
        _m_lItemList = new List<WCGGGUIWndGuildItem>();
    }

    public void setGuildList(List<WCGCommonGuildInfo> _guildList)
    {
        if (null == wnd || null == _m_lItemList)
        {
            return;
        }

        int count = null == _guildList ? 0 : _guildList.Count;
        WCGGGUIWndGuildItem item = null;
        for (int i = 0; i < count; ++i)
        {
            if (i >= _m_lItemList.Count)
            {
                item = addItemWnd();
                if (item == null)
                {
                    return;
                }
                _m_lItemList.Add(item);
            }
            else
            {
                item = _m_lItemList[i];
            }
            item.showWnd();
            item.setGuild(_guildList[i]);
        }

        for (int i = count; i < _m_lItemList.Count; ++i)
        {
            _m_lItemList[i].resetWnd();
        }

        moveToTop();
    }

    /// <summary>
    /// A join request went out: the player's pending requests are asked for again.
    /// </summary>
    private void _onReqApplyJoinGuild(params object[] _objs)
    {
        WCGSingleton<WCGGuildMgr>.instance.reqRequestJoinGuildList();
    }

    /// <summary>
    /// Refreshes each shown row's join button after the player's join requests changed.
    /// </summary>
    private void _onRetRequestJoinGuildList(params object[] _objs)
    {
        if (_m_lItemList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lItemList.Count; ++i)
        {
            _m_lItemList[i].refreshApplyState();
        }
    }
}
