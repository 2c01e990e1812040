/*
 * The scrolling grid of bag items. It keeps the item list and the one selected item, and it drives
 * the detail bar singleton. setItemList, addItem, removeItem and updateItem keep the selection
 * valid after each change. Each change then calls _refreshDetail so the detail bar shows the
 * selection, and _refreshItems so the base grid redraws setItemCount cells. Each cell is redrawn
 * through _refreshItemwnd. A cell click marks the item visited, updates the red-dot tips and moves
 * the selection.
 */
using System.Collections.Generic;

using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBagItemGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoBagGridItem,
                                                                WCGGGUIMonoBagItemGrid,
                                                                WCGGGUIWndBagGridItem>
{
    public WCGGGUIWndBagItemGrid(WCGGGUIMonoBagItemGrid _containerMono) : base(_containerMono) { }

    protected override void _onDiscard()
    {
        _m_iCurSelectItem = null;
        _m_lItemList.Clear();
    }

    protected override void _onHideWnd()
    {
        _m_iCurSelectItem = null;
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        setItemCount(0);
    }

    /// <summary>
    /// Every cell gets the grid's click handler when it is created, so clicks report back as list
    /// indices.
    /// </summary>
    protected override WCGGGUIWndBagGridItem _createItemWnd(WCGGGUIMonoBagGridItem _itemMono)
    {
        WCGGGUIWndBagGridItem tmpItem = new WCGGGUIWndBagGridItem(_itemMono);
        tmpItem.regClickEvent(_onItemClick);
        return tmpItem;
    }

    /// <summary>
    /// Indices past the list are skipped. A cell is highlighted when its item is the same reference
    /// as the selected item.
    /// </summary>
    protected override void _refreshItemwnd(WCGGGUIWndBagGridItem _itemMono, int _itemIdx)
    {
        if (_itemIdx >= _m_lItemList.Count) { return; }
        _itemMono.setToggleState(_m_lItemList[_itemIdx] == _m_iCurSelectItem);
        _itemMono.refreshItem(_m_lItemList[_itemIdx]);
    }

    /// <summary>
    /// Out-of-range indices are ignored. Visit flags and tab red tips are updated before the
    /// selection moves. Items are then refreshed so every cell's toggle can follow the new
    /// selection.
    /// </summary>
    private void _onItemClick(int _itemIdx)
    {
        if (_itemIdx < 0 || _itemIdx >= _m_lItemList.Count) { return; }

        WCGSingleton<WCGBagRedTipMgr>.instance.onItemVisited(_m_lItemList[_itemIdx]);
        _m_lItemList[_itemIdx].isDetailVisited = true;
        WCGGGUIWndBag.instance.refreshTabRedTip();

        _m_iCurSelectItem = _m_lItemList[_itemIdx];
        _refreshDetail();
        _refreshItems();
    }

    /// <summary>
    /// Keeps the caller's list reference, not a copy, so later addItem and removeItem calls change
    /// that same list. The first element becomes selected, or null when the list is empty.
    /// </summary>
    public void setItemList(List<WCGBagItem> _itemList)
    {
        _m_lItemList = _itemList;
        if (_m_lItemList.Count > 0)
        {
            _m_iCurSelectItem = _m_lItemList[0];
        }
        else
        {
            _m_iCurSelectItem = null;
        }
        _refreshDetail();
        _refreshItems();
    }

    /// <summary>
    /// Insertion is left to the bag manager's addItemToList. The new item becomes selected only
    /// when nothing was selected before.
    /// </summary>
    public void addItem(WCGBagItem _item)
    {
        WCGSingleton<WCGBagMgr>.instance.addItemToList(_item, _m_lItemList);
        if (_m_iCurSelectItem == null)
        {
            _m_iCurSelectItem = _item;
            _refreshDetail();
        }
        _refreshItems();
    }

    public void removeItem(WCGBagItem _removeItem)
    {
        int tmpRemoveItemIdx = _getItemIdx(_removeItem);
        if (tmpRemoveItemIdx >= 0)
        {
            _m_lItemList.RemoveAt(tmpRemoveItemIdx);
        }

        // If the removed item was selected, the item that slides into its slot becomes selected,
        // or the new last item when the removed one was last. For example, removing selected C
        // from [A,B,C] gives index 2, and 2 >= 2, so B is selected. Removing the only item gives
        // -1, so the selection becomes null. Otherwise the previous selection's new index is
        // looked up.
        int tmpCurItemIdx = 0;
        if (_removeItem == _m_iCurSelectItem)
        {
            tmpCurItemIdx = tmpRemoveItemIdx >= _m_lItemList.Count ? _m_lItemList.Count - 1 : tmpRemoveItemIdx;
        }
        else
        {
            tmpCurItemIdx = _getItemIdx(_m_iCurSelectItem);
        }
        if (tmpCurItemIdx >= 0 && tmpCurItemIdx < _m_lItemList.Count)
        {
            _m_iCurSelectItem = _m_lItemList[tmpCurItemIdx];
        }
        else
        {
            _m_iCurSelectItem = null;
        }
        _refreshDetail();
        _refreshItems();
    }

    public void updateItem(WCGBagItem _item)
    {
        forceRefreshItem(_getItemIdx(_item));
        if (_item == _m_iCurSelectItem) { _refreshDetail(); }
    }

    /// <summary>
    /// Items are matched by itemId, not by reference, and the first match wins. Returns -1 for null
    /// or when no item matches.
    /// </summary>
    private int _getItemIdx(WCGBagItem _item)
    {
        int tmpItemIdx = -1;
        if (_item == null) { return tmpItemIdx; }
        for (int i = 0; i < _m_lItemList.Count; ++i)
        {
            if (_m_lItemList[i].itemId == _item.itemId)
            {
                tmpItemIdx = i; break;
            }
        }
        return tmpItemIdx;
    }

    /// <summary>
    /// The empty-list tip is scaled to 1 when there are no items and to 0 otherwise.
    /// </summary>
    private void _refreshItems()
    {
        if (null != wnd.noneItemsTips)
        {
            ALUGUICommon.setUIObjScale(wnd.noneItemsTips, _m_lItemList.Count > 0 ? 0 : 1);
        }
        setItemCount(_m_lItemList.Count);
    }

    /// <summary>
    /// The detail bar is always shown first. Its init then hides it again when the selection is
    /// null.
    /// </summary>
    private void _refreshDetail()
    {
        WCGGGUIWndBagDetailBar.instance.showWnd();
        WCGGGUIWndBagDetailBar.instance.init(_m_iCurSelectItem);
    }

    private WCGBagItem _m_iCurSelectItem;
    private List<WCGBagItem> _m_lItemList = new List<WCGBagItem>();
}
