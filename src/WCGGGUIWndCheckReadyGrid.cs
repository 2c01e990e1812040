/*
 * Fills one team's ready-check column from a camp record and reports which kind of not-ready tip
 * fits a list of player uids. setPlayer creates one item window for each non-null player, in the
 * camp's index order, and keeps them in _m_lItemList; checkReadyTipType then scans that list. The
 * list is created in _onWndInitDone and is only cleared by reset or discard, so setPlayer must not
 * run before init.
 */
using UnityEngine;
using System.Collections.Generic;

using GarvaFen;

public class WCGGGUIWndCheckReadyGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCheckReadyItem
                                                                    , WCGGGUIMonoCheckReadyGrid
                                                                    , WCGGGUIWndCheckReadyItem>
{
    private List<WCGGGUIWndCheckReadyItem> _m_lItemList;

    public WCGGGUIWndCheckReadyGrid(WCGGGUIMonoCheckReadyGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndCheckReadyItem _createItemWnd(WCGGGUIMonoCheckReadyItem _itemMono)
    {
        return new WCGGGUIWndCheckReadyItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        _m_lItemList.Clear();
    }

    protected override void _onDiscard()
    {
        _m_lItemList.Clear();
    }

    protected override void _onWndInitDone()
    {
        _m_lItemList = new List<WCGGGUIWndCheckReadyItem>();
    }

    public void setPlayer(LANRARIAMatchSearchCampInfo _campInfo)
    {
        // A non-empty list means this grid was already filled, so repeated data updates are
        // ignored until a reset clears it and players are never added twice.
        if(_campInfo == null || _m_lItemList.Count != 0)
        {
            return;
        }
        if(wnd != null)
        {
            // The column's camp marker is set from the camp flag before any rows are added.
            wnd.setCmapShow(_campInfo.IsSelfCamp);
        }
        LANRARIAMatchSearchPlayerInfo _playerInfo = null;
        WCGGGUIWndCheckReadyItem _item = null;
        for(int i = 0; i < _campInfo.PlayerInfoCount; ++i)
        {
            _playerInfo = _campInfo.getPlayerInfoWithIndex(i);
            if(_playerInfo == null)
            {
                continue;
            }
            // Each new item is shown and bound to its player; the camp flag is passed along so the
            // item can mark rows of the local team.
            _item = addItemWnd();
            _item.showWnd();
            _item.setPlayer(_playerInfo, _campInfo.IsSelfCamp);
            _m_lItemList.Add(_item);
        }
        showWnd();
    }

    /// <summary>
    /// Returns SELF if the local player's uid is listed. It returns FIREND if another listed uid
    /// belongs to this grid, and ENEMY if none of this grid's players are listed. It returns NONE
    /// before init.
    /// </summary>
    public EWCGCheckReadyFaildTipType checkReadyTipType(List<long> _uids)
    {
        if(_m_lItemList == null)
        {
            return EWCGCheckReadyFaildTipType.NONE;
        }
        bool _allNotReady = false;
        WCGGGUIWndCheckReadyItem _wnd = null;
        for(int i = 0; i < _m_lItemList.Count; ++i)
        {
            _wnd = _m_lItemList[i];
            if(_wnd == null || _wnd.PlayerInfo == null)
            {
                continue;
            }
            // Example: for uids [7, 9] where 9 is in this grid but is not the local player, the
            // loop ends with _allNotReady true and FIREND is returned. A match on the local player
            // returns SELF immediately.
            if(_uids.Contains(_wnd.PlayerInfo.PlayerUID))
            {
                if(_wnd.PlayerInfo.IsSelf)
                {
                    return EWCGCheckReadyFaildTipType.SELF;
                }
                _allNotReady = true;
            }
        }
        return _allNotReady ? EWCGCheckReadyFaildTipType.FIREND : EWCGCheckReadyFaildTipType.ENEMY;
    }
}
