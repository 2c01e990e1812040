/*
 * Builds a row of resource cost items from a price list. refreshWidnow clears the container and
 * adds one item per non-null entry through the base container's addItemWnd. It sets each item's
 * currency icon and amount and colours the text by whether the player has enough of that currency.
 * One overload takes shop price entries and the other takes cost entries, which first go through
 * ItemData to get the currency subtype and count. _m_lItemGroupList is created at init and is
 * reset or discarded along with the grid.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

//玩家资源列表
public class WCGGGUIWndCommonPlayerResGrid : _AWCGGGUIBasicSubPrefabWndContainer<WCGGGUIMonoCommonBattleResItem, WCGGGUIMonoCommonPlayerResGrid, WCGGGUIWndCommonPlayerResItem>
{
    public List<WCGGGUIWndCommonPlayerResItem> _m_lItemGroupList;

    public WCGGGUIWndCommonPlayerResGrid(WCGGGUIMonoCommonPlayerResGrid _containerMono) : base(_containerMono) {}

    override protected WCGGGUIWndCommonPlayerResItem _createItemWnd(WCGGGUIMonoCommonBattleResItem _itemMono)
    {
        // Wraps each item mono the container supplies in a player resource item.
        return new WCGGGUIWndCommonPlayerResItem(_itemMono);
    }

    protected override void _onShowWnd() { }

    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_lItemGroupList)
        {
            WCGGGUIWndCommonPlayerResItem wineGroupItemWnd = null;
            for (int i = 0; i < _m_lItemGroupList.Count; i++)
            {
                wineGroupItemWnd = _m_lItemGroupList[i];
                if (null == wineGroupItemWnd)
                    continue;
                wineGroupItemWnd.resetWnd();
            }
            // Items are reset first and the list is then emptied, so it holds no wrappers that
            // have already been reset.
            _m_lItemGroupList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_lItemGroupList)
        {
            WCGGGUIWndCommonPlayerResItem wineGroupItemWnd = null;
            for (int i = 0; i < _m_lItemGroupList.Count; i++)
            {
                wineGroupItemWnd = _m_lItemGroupList[i];
                if (null == wineGroupItemWnd)
                    continue;
                wineGroupItemWnd.discard();
            }
            _m_lItemGroupList.Clear();
            // With the list nulled, both reset and discard skip it until init creates a new one.
            _m_lItemGroupList = null;
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        _m_lItemGroupList = new List<WCGGGUIWndCommonPlayerResItem>();
    }

    public void refreshWidnow(List<LANRARIAShopGoodsPriceInfo> _costList)
    {
        // Clearing first means a null list leaves the grid empty rather than showing stale costs.
        clearAll();

        if (null == _costList)
        {
            Debug.LogError("Item\'s CostList is null");
            return;
        }

        WCGGGUIWndCommonPlayerResItem o;
        LANRARIAShopGoodsPriceInfo priceInfo;
        for (int i = 0; i < _costList.Count; i++)
        {
            priceInfo = _costList[i];
            if (null == priceInfo)
                continue;
            // A null from addItemWnd skips the entry, so the grid can end up with fewer items than
            // the list has entries.
            o = this.addItemWnd();
            if (null == o)
                continue;
            // subId is read as a currency enum; for example, a price of 100 in some currency sets
            // that currency's icon with 100 as the number.
            o.setItem((EWCGCurrency)priceInfo.subId, priceInfo.num);
            // The colour follows the resource manager's enough check for the same currency and
            // amount shown.
            o.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)priceInfo.subId, priceInfo.num));
        }
    }

    public void refreshWidnow(List<WCGResCostInfo> _resCostList)
    {
        clearAll();

        if (null == _resCostList)
        {
            Debug.LogError("Item\'s CostList is null");
            return;
        }

        WCGGGUIWndCommonPlayerResItem o;
        WCGResCostInfo priceInfo;
        ItemData item = null;
        for (int i = 0; i < _resCostList.Count; i++)
        {
            priceInfo = _resCostList[i];
            if (null == priceInfo)
                continue;
            o = this.addItemWnd();
            if (null == o)
                continue;
            // Converts the uniform item id and count into a subtype and count; the amount shown
            // and checked is item.getCount(), not priceInfo.num directly.
            item = new ItemData(priceInfo.uniform_item_id, priceInfo.num);
            o.setItem((EWCGCurrency)item.subId, item.getCount());
            o.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)item.subId, item.getCount()));
        }
    }
}
