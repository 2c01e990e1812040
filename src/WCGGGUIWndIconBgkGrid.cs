/*
 * Drives a grid of icon backgrounds built from the same head icon item cells. init marks the
 * background in use as selected, copies every background from WCGIconBgkMgr into a private list
 * and passes its count to setItemCount. Each refreshed cell receives its background by index, is
 * marked as in use or selected by comparing iconBgkId with the live player parameter and the
 * stored selection, and gets _onClickItem. A click moves the highlight and sends the background
 * object, looked up again by id from the manager, to clickItemDelegate.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndIconBgkGrid:_AWCGGGUIBasicGridSubWnd<WCGGGUIMonoCommonHeadIconItem,
    WCGGGUIMonoIconBgkGrid,WCGGGUIWndCommonHeadIconItem>
{
    //===========================================================
    public Action<WCGIconBgk> clickItemDelegate;
    
    //===========================================================
    private WCGGGUIWndCommonHeadIconItem _m_wCurSelectIconBgk;
    /// <summary>
    /// Selected background id; init seeds it from the background in use, and clicks replace it.
    /// </summary>
    private long _m_lCurSelectIconBgkId;
    /// <summary>
    /// Private copy of the backgrounds shown, indexed by cell position.
    /// </summary>
    private List<WCGIconBgk> _m_lIconBgkList = new List<WCGIconBgk>();
    
    //===========================================================
    public WCGGGUIWndIconBgkGrid(WCGGGUIMonoIconBgkGrid _containerMono)
        :base(_containerMono)
    {

    }
    //===========================================================
    private long _m_lUsingIconBgkId { get { return WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ICON_BGK]; } }
    
		//===========================================================
    protected override WCGGGUIWndCommonHeadIconItem _createItemWnd(WCGGGUIMonoCommonHeadIconItem _itemMono)
    {
        WCGGGUIWndCommonHeadIconItem _newItem = new WCGGGUIWndCommonHeadIconItem(_itemMono);
        return _newItem;
    }
    protected override void _refreshItemwnd(WCGGGUIWndCommonHeadIconItem _itemWnd, int _itemIdx)
    {
        // Indexes past the end of the list blank the cell through initIcon(null) and skip the
        // marks and click wiring; with 3 backgrounds, index 3 is blanked.
        if (_itemIdx >= _m_lIconBgkList.Count)
        {
            _itemWnd.initIcon(null);
            return;
        }
	    _itemWnd.initIconBgk(_m_lIconBgkList[_itemIdx]);
        // The in-use id is read from the player's ICON_BGK parameter on each refresh.
        if (_itemWnd.iconBgkId == _m_lUsingIconBgkId)
        {
            _itemWnd.beUseShow(true);
        }
        // Only switches the highlight on; the cell is kept so the next click can switch it off.
        if (_itemWnd.iconBgkId == _m_lCurSelectIconBgkId)
        {
            _itemWnd.beSelectShow(true);
            _m_wCurSelectIconBgk = _itemWnd;
        }
        _itemWnd.HeadIconClickAction = _onClickItem;
    }

	//===========================================================
    protected override void _onShowWnd()
    {

    }
    //===========================================================
    public void init()
    {
        // The selection is set before the list loads, so the first refresh already highlights the
        // background in use.
        _m_lCurSelectIconBgkId = _m_lUsingIconBgkId;
        _setItemList(WCGSingleton<WCGIconBgkMgr>.instance.getAllIconBgk());
    }
    //===========================================================
    protected override void _onHideWnd()
    {
        
    }

    //===========================================================
    protected override void _onReset()
    {
        _clearData();
    }

    //===========================================================
    protected override void _onDiscard()
    {
        clickItemDelegate = null;
        _clearData();
    }

    //===========================================================
    protected override void _onWndInitDone()
    {

    }

    //===========================================================
    private void _setItemList(List<WCGIconBgk> _allIconBgk)
    {
        // A null list leaves the current data and item count untouched.
        if (_allIconBgk == null)
        {
            return ;
        }
        // The list is emptied and refilled with the given elements, so the grid keeps its own list
        // apart from the manager's.
        _clearData();
        _m_lIconBgkList.Clear();
        _m_lIconBgkList.AddRange(_allIconBgk);
        refreshItemList();
    }
    
	//===========================================================
    public void refreshItemList()
    {
        // The grid's item count always follows this list's length.
        if (_m_lIconBgkList == null)
        {
            setItemCount(0);
        }
        else
        {
            setItemCount(_m_lIconBgkList.Count);
        }
    }
    //===========================================================
    protected void _clearData()
    {
        if (_m_lIconBgkList == null)
        {
            return;
        }
        _m_lIconBgkList.Clear();
    }

    //===========================================================
    protected void _onClickItem(WCGGGUIWndCommonHeadIconItem _item)
    {
        if (_item == null)
        {
            return;
        }
        // Re-clicking the selected background does nothing and does not call the delegate.
        if (_item.iconBgkId == _m_lCurSelectIconBgkId)
        {
            return;
        }
        // Here the id is stored before the highlight is swapped; the head icon grid swaps the
        // highlight first, and both end in the same state.
        _m_lCurSelectIconBgkId = _item.iconBgkId;
        if (_m_wCurSelectIconBgk != null)
        {
            _m_wCurSelectIconBgk.beSelectShow(false);
        }
        _m_wCurSelectIconBgk = _item;
        _m_wCurSelectIconBgk.beSelectShow(true);
        if (clickItemDelegate != null)
        {
            // The background object is fetched from WCGIconBgkMgr by id, with false passed as the
            // second argument.
            clickItemDelegate(WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_item.iconBgkId, false));
        }
    }
}
