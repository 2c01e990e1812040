/*
 * Keeps a growing list of opponent row windows and binds them to player lists, reusing rows across
 * calls and creating new ones only when the list grows. The list exists only after _onWndInitDone,
 * and both setItemsList and hideAllReadyTag depend on it.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndOpponentGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoOpponentItem, WCGGGUIMonoOpponentGrid, WCGGGUIWndOpponentItem>
{
    private List<WCGGGUIWndOpponentItem> _m_lItemList;

    public List<WCGGGUIWndOpponentItem> ItemList
    {
        get
        {
            return _m_lItemList;
        }
    }

    public WCGGGUIWndOpponentGrid(WCGGGUIMonoOpponentGrid _containerMono)
        : base(_containerMono)
    {
    }

    protected override WCGGGUIWndOpponentItem _createItemWnd(WCGGGUIMonoOpponentItem _itemMono)
    {
        return new WCGGGUIWndOpponentItem(_itemMono);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset() { }
    protected override void _onDiscard() { }

    protected override void _onWndInitDone()
    {
        _m_lItemList = new List<WCGGGUIWndOpponentItem>();
    }

    /// <summary>
    /// Row i gets player i. Example: with five rows and three players, rows 0 to 2 are rebound, and
    /// rows 3 and 4 get hideWnd but stay in the list for reuse. length counts only bound rows, so a
    /// null from addItemWnd does not move the second loop's start forward.
    /// </summary>
    public void setItemsList(List<WCGTeamMemberInfo> _playerList, bool _showLoadingProgress = false, bool _isReconnection = false)
    {
        if(_playerList == null)
        {
            return;
        }

        WCGGGUIWndOpponentItem item = null;
        WCGTeamMemberInfo player = null;
        int i = 0;
        int length = 0;

        for (i = 0; i < _playerList.Count; ++i)
        {
            player = _playerList[i];

            if (i >= _m_lItemList.Count)
            {
                item = addItemWnd();
                if(item == null)
                {
                    continue;
                }
                _m_lItemList.Add(item);
            }
            else
            {
                item = _m_lItemList[i];
            }

            item.showWnd();
            item.setOpponentItem(player, _showLoadingProgress, _isReconnection);
            ++length;

        }

        for (i = length; i < _m_lItemList.Count; ++i)
        {
            _m_lItemList[i].hideWnd();
        }

    }

    /// <summary>
    /// Scales every non-null row's ready tag to zero without changing the stored players.
    /// </summary>
    public void hideAllReadyTag()
    {
        WCGGGUIWndOpponentItem item = null;
        for(int i=0; i < _m_lItemList.Count; i++)
        {
            item = _m_lItemList[i];
            if(item == null)
            {
                continue;
            }
            item.hideReadyTagForce();
        }
    }
}
