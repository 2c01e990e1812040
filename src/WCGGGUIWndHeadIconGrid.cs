/*
 * Drives a scrolling grid for picking the player's head icon. init sets the selected id to the
 * icon currently in use, then copies the player's full icon list into a private list and hands its
 * count to the grid through setItemCount. The overrides below build each cell and fill it by
 * index: they mark it as in use or selected and attach _onClickItem. A click moves the selection
 * highlight from the remembered cell to the clicked one, stores its id and passes the matching
 * icon object to clickItemDelegate.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndHeadIconGrid:_AWCGGGUIBasicGridSubWnd<WCGGGUIMonoCommonHeadIconItem,
    WCGGGUIMonoHeadIconGrid,WCGGGUIWndCommonHeadIconItem>
{
    //===========================================================
    public Action<WCGPlayerIconRefObj> clickItemDelegate;
    
    //===========================================================
    private WCGGGUIWndCommonHeadIconItem _m_wCurSelectHeadIconItem;
    /// <summary>
    /// Id of the highlighted icon; init seeds it from the in-use icon, and both cell refresh and
    /// clicks compare against it.
    /// </summary>
    private long _m_lCurSelectHeadId;
    /// <summary>
    /// Private copy of the icons shown; a cell's index maps directly into this list.
    /// </summary>
    private List<WCGPlayerIconRefObj> _m_lHeadIconList = new List<WCGPlayerIconRefObj>();
    //===========================================================
    public WCGGGUIWndHeadIconGrid(WCGGGUIMonoHeadIconGrid _containerMono)
        :base(_containerMono)
    {

    }

    //===========================================================
    private long _m_lUsingHeadId { get { return WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ICON]; } }

    //===========================================================
    protected override WCGGGUIWndCommonHeadIconItem _createItemWnd(WCGGGUIMonoCommonHeadIconItem _itemMono)
    {
        WCGGGUIWndCommonHeadIconItem _newItem = new WCGGGUIWndCommonHeadIconItem(_itemMono);
        return _newItem;
    }
    protected override void _refreshItemwnd(WCGGGUIWndCommonHeadIconItem _itemWnd,int _itemIdx)
    {
        // Cells at or beyond the list count are blanked with initIcon(null) and get no use or
        // select marks and no click action; with 5 icons, index 5 is blanked.
        if(_itemIdx >= _m_lHeadIconList.Count)
        {
            _itemWnd.initIcon(null);
            return;
        }
        _itemWnd.initIcon(_m_lHeadIconList[_itemIdx]);
        // The in-use id is read live from the player parameter on every refresh, so re-filling
        // cells after the player's icon changes moves the in-use mark.
        if(_itemWnd.IconID == _m_lUsingHeadId)
        {
            _itemWnd.beUseShow(true);
        }
        // This only turns the highlight on; the cell is remembered so a later click can turn it
        // off again.
        if(_itemWnd.IconID == _m_lCurSelectHeadId)
        {
            _itemWnd.beSelectShow(true);
            _m_wCurSelectHeadIconItem = _itemWnd;
        }
        // Every filled cell gets the same handler; _onClickItem tells cells apart by their IconID.
        _itemWnd.HeadIconClickAction =  _onClickItem;
    }
    
	//===========================================================
    protected override void _onShowWnd()
    {

    }
    //===========================================================
    public void init()
    {
        // Set before the list is loaded so the refresh triggered by _setItemsList already
        // highlights the in-use icon as selected.
        _m_lCurSelectHeadId = _m_lUsingHeadId;
        _setItemsList(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.getAllPlayerIcon());
    }
    //===========================================================
    protected override void _onHideWnd()
    {
        
    }

    //===========================================================
    protected override void _onReset()
    {
        _clearAllActor();
    }

    //===========================================================
    protected override void _onDiscard()
    {
        clickItemDelegate =null;
        _clearAllActor();
    }

    //===========================================================
    protected override void _onWndInitDone()
    {

    }

    //===========================================================
    private void _setItemsList(List<WCGPlayerIconRefObj> _iconList)
    {
        // A null list is ignored, so the current items and count stay as they were.
        if (_iconList == null)
        {
            return ;
        }
        // The list is emptied and refilled with the given elements, so later changes to the
        // caller's list do not change what this grid holds.
        _clearAllActor();
        _m_lHeadIconList.Clear();
        _m_lHeadIconList.AddRange(_iconList);
        refreshItemList();
    }
    //===========================================================
    public void refreshItemList()
    {
        // Public so the owning window can re-apply the item count, for example after the player's
        // parameters change.
        if (_m_lHeadIconList == null)
        {
            setItemCount(0);
        }
        else
        {
            setItemCount(_m_lHeadIconList.Count);
        }
    }
    //===========================================================
    protected void _clearAllActor()
    {
        // Only empties the data list; the item count is left unchanged here.
        if (_m_lHeadIconList == null)
        {
            return;
        }
        _m_lHeadIconList.Clear();
    }

    //===========================================================
    protected void _onClickItem(WCGGGUIWndCommonHeadIconItem _HeadIconItem)
    {
        // A null item or a click on the already selected icon returns early, so the delegate only
        // fires when the selection changes.
        if (_HeadIconItem == null || _HeadIconItem.IconID == _m_lCurSelectHeadId)
        {
            return;
        }
        // Null when no refreshed cell matched the selected id, in which case there is no old
        // highlight to clear.
        if (_m_wCurSelectHeadIconItem != null)
        {
            _m_wCurSelectHeadIconItem.beSelectShow(false);
        }
        _m_wCurSelectHeadIconItem = _HeadIconItem;
        _m_wCurSelectHeadIconItem.beSelectShow(true);
        _m_lCurSelectHeadId = _m_wCurSelectHeadIconItem.IconID;
        if (clickItemDelegate != null)
        {
            // The delegate gets the icon object looked up by id from the player info, not the
            // element from this grid's list.
            clickItemDelegate(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.getPlayerIcon(_HeadIconItem.IconID));
        }
    }
}
