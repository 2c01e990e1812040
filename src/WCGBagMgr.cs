/*
 * Keeps the player's bag as one list sorted by item type, quality and id. The list is built from
 * server item info and kept current by updateItem and removeItem, which notify the red-tip manager
 * and fire the add, update and remove delegates that views subscribe to. Lookups scan the list
 * linearly by item id or uniform id. Items flagged for auto use are handled as they arrive: plain
 * ones are used one unit at a time, while n-choose selection ones are queued and worked off from
 * the tail through realtryAutoUseItem and the selection UI. Use, sell and list requests are sent
 * to the game server, and clear resets all state, including subscribers.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;

public class WCGBagMgr : WCGSingleton<WCGBagMgr>
{
    /// <summary>
    /// Single-cast delegate fields exposed by the properties below, so subscribers use += and -=
    /// through get and set; clear() sets them to null, which drops every subscriber.
    /// </summary>
    private Action<WCGBagItem> _m_dUpdateItemEvent;
    private Action<WCGBagItem> _m_dAddItemEvent;
    private Action<WCGBagItem> _m_dRemoveItemEvent;

    public Action<WCGBagItem> updateItemEvet
    {
        get { return _m_dUpdateItemEvent; }
        set { _m_dUpdateItemEvent = value; }
    }

    public Action<WCGBagItem> addItemEvent
    {
        get { return _m_dAddItemEvent; }
        set { _m_dAddItemEvent = value; }
    }

    public Action<WCGBagItem> removeItemEvent
    {
        get { return _m_dRemoveItemEvent; }
        set { _m_dRemoveItemEvent = value; }
    }

    /// <summary>
    /// Kept in descending order by addItemToList; every insertion here goes through it so the order
    /// stays valid.
    /// </summary>
    private List<WCGBagItem> _m_lItemList = new List<WCGBagItem>();
    /// <summary>
    /// Pending n-choose selection items waiting for auto use, with one entry per unit: an item with
    /// three auto-use units appears three times as the same reference.
    /// </summary>
    private List<WCGBagItem> _m_lNxSelectionAutoUseItemList = new List<WCGBagItem>();
    #region 查询

    /// <summary>
    /// Only the first entry whose uniform id matches is checked. It returns true when that entry's
    /// count covers _count, so a _count of 0 or less gives true for any present item and false when
    /// the item is absent.
    /// </summary>
    public bool hasItemByUniformId(long _uniformId, long _count)
    {
        if (_m_lItemList == null)
        {
            return false;
        }
        for (var a = 0; a < _m_lItemList.Count; a++)
        {
            var item = _m_lItemList[a];

            if (item == null)
            {
                continue;
            }

            if (item.uniformRefObj.uniform_id == _uniformId)
            {
                return item.count >= _count;
            }
        }

        return false;
    }

    /// <summary>
    /// Same rule as hasItemByUniformId, matched on item id instead.
    /// </summary>
    public bool hasItem(long _itemId, long _count)
    {
        if (_m_lItemList == null)
        {
            return false;
        }
        for (var a = 0; a < _m_lItemList.Count; a++)
        {
            var item = _m_lItemList[a];

            if (item == null)
            {
                continue;
            }

            if (item.itemId == _itemId)
            {
                return item.count >= _count;
            }
        }

        return false;
    }

    #endregion

    #region 道具改变

    #region 增，删，改
    /// <summary>
    /// Replaces the whole bag and resets red tips, skipping entries whose item or uniform reference
    /// cannot be resolved. No add or update delegate is invoked here.
    /// </summary>
    public void initItems(List<ZALSALIO_BagItemInfo> _infoList)
    {
        if (_infoList == null)
        {
            return;
        }
        _m_lItemList.Clear();
        WCGSingleton<WCGBagRedTipMgr>.instance.clear();
        WCGBagItem item = null;
        for (int a = 0, max = _infoList.Count; a < max; a++)
        {
            item = new WCGBagItem(_infoList[a]);
            if (item.itemRefObj == null || item.uniformRefObj == null)
            {
                continue;
            }
            addItemToList(item, _m_lItemList);
            WCGSingleton<WCGBagRedTipMgr>.instance.onAddItem(item);
            if (item.isAutoUse)
                _onAutoUseItemUpdated(item, item.count);
        }
    }

    /// <summary>
    /// Dispatches _count newly arrived auto-use units. Example: 3 new units of a selection item add
    /// three list entries, while 3 units of a plain item send three separate use requests with
    /// count 1. Items that are not auto-use, and counts of zero or less, are ignored.
    /// </summary>
    private void _onAutoUseItemUpdated(WCGBagItem _item, long _count)
    {
        if (_item == null || !_item.isAutoUse || _count <= 0)
        {
            return;
        }

        if (_item.isNxSelection)
        {
            for (var a = 0; a < _count; a++)
            {
                _m_lNxSelectionAutoUseItemList.Add(_item);
            }
        }
        else
        {
            for (var a = 0; a < _count; a++)
            {
                useItems(_item, 1);
            }
        }
    }

    // 时髦3选1 没选的原物品
    private void _removeNxSelectionAutoUseItem(WCGBagItem _item)
    {
        // Removes only the first matching reference, which is one pending unit, each time a
        // selection is confirmed or cancelled, or a use is rejected with a quit action. Items that
        // are not auto-use or not selection items leave the list untouched.
        if (_item == null || _item.itemRefObj == null || !_item.itemRefObj.isAutoUse)
        {
            return;
        }

        if (!_item.isNxSelection || _m_lNxSelectionAutoUseItemList == null)
        {
            return;
        }

        for (var a = 0; a < _m_lNxSelectionAutoUseItemList.Count; a++)
        {
            if (_m_lNxSelectionAutoUseItemList[a] == _item)
            {
                _m_lNxSelectionAutoUseItemList.RemoveAt(a);

                return;
            }
        }
    }

    public void tryAutoUseItem()
    {
        // Queues a notice dealer with the UI notice manager rather than using any item directly.
        WCGSingleton<WCGUINoticeMgr>.instance.addDealer(new WCGNoticeDealer_AutoUseBagItem());
    }

    public void realtryAutoUseItem(Action _doneAction)
    {
        // With nothing pending, _doneAction is called at once so the caller can continue.
        if (_m_lNxSelectionAutoUseItemList == null || _m_lNxSelectionAutoUseItemList.Count <= 0)
        {
            if (_doneAction != null)
            {
                _doneAction();
            }

            return;
        }

        //从list尾部进行处理
        var lastIdx = _m_lNxSelectionAutoUseItemList.Count;
        // The tail entry is handed to useItems but not removed here, and _doneAction travels along
        // as the quit action. The entry leaves the list through _removeNxSelectionAutoUseItem when
        // the selection UI confirms or cancels, or when the use is rejected.
        useItems(_m_lNxSelectionAutoUseItemList[lastIdx - 1], 1, _doneAction);
    }

    public void updateItem(ZALSALIO_BagItemInfo _info)
    {
        // Existing items are updated in place; an unknown id creates a new item that is inserted
        // in sorted position.
        var item = GetItem(_info.getItemId());
        if (item != null)
        {
            var isOldNew = item.isNewItem;
            // Both deltas compare the server count with the count held before updateCount below,
            // so this order matters. Example: held 2 and server 5 gives needAdd 3, so three units
            // go to auto use; server 1 gives -1, so nothing is auto-used or flagged.
            var isAdd = _info.getItemCount() - item.count > 0;

            if (item.itemRefObj.isAutoUse)
            {
                var needAdd = _info.getItemCount() - item.count;
                if (needAdd > 0)
                {
                    _onAutoUseItemUpdated(item, needAdd);
                    tryAutoUseItem();
                }
            }

            item.updateCount(_info.getItemCount());
            item.updateGetTime(_info.getLastGetTimeS());
            if (isAdd && item.itemRefObj.needRedTipWhenAdd)
            {
                item.updateNewFlag(true);
            }

            // The red-tip manager is told only when the new flag switches from off to on, so
            // repeated increases are not counted twice.
            if (!isOldNew && item.isNewItem)
            {
                WCGSingleton<WCGBagRedTipMgr>.instance.onAddItem(item);
            }

            if (_m_dUpdateItemEvent != null)
            {
                _m_dUpdateItemEvent(item);
            }
        }
        else
        {
            item = new WCGBagItem(_info);
            // Items with unresolvable references are dropped before any auto use, insertion or
            // event.
            if (item.itemRefObj == null || item.uniformRefObj == null)
            {
                return;
            }
            if (item.itemRefObj.isAutoUse)
            {
                _onAutoUseItemUpdated(item, item.count);
                tryAutoUseItem();
            }
            addItemToList(item, _m_lItemList);
            WCGSingleton<WCGBagRedTipMgr>.instance.onAddItem(item);
            if (_m_dAddItemEvent != null)
            {
                _m_dAddItemEvent(item);
            }
        }
    }

    public void removeItem(long _itemId)
    {
        // Unknown ids are ignored; otherwise the removed item goes to the red-tip manager and then
        // to the remove delegate.
        var idx = _getItemIdx(_itemId);
        if (idx >= 0)
        {
            var a = _m_lItemList[idx];

            _m_lItemList.RemoveAt(idx);
            WCGSingleton<WCGBagRedTipMgr>.instance.onRemoveItem(a);
            if (_m_dRemoveItemEvent != null)
            {
                _m_dRemoveItemEvent(a);
            }
        }
    }

    #endregion

    #region 排序
    //从大到小 (优先级: type>quality>id)
    public void addItemToList(WCGBagItem _item, List<WCGBagItem> _itemList)
    {
        // Items without resolved references are never inserted.
        if (_item.itemRefObj == null || _item.uniformRefObj == null)
        {
            return;
        }

        // The default position is the end. The scan stops at the first entry the new item
        // outranks: higher type, or same type and higher quality, or same type and quality and
        // higher id. Example: new (type 2, quality 5) against [(3,…),(2,4),(1,…)] lands at index
        // 1.
        var ret = _itemList.Count;
        WCGBagItem tmpItem = null;
        for (int a = 0, max = _itemList.Count; a < max; a++)
        {
            tmpItem = _itemList[a];
            if (_item.itemRefObj.itemType > tmpItem.itemRefObj.itemType)
            {
                ret = a;
                break;
            }
            //同类型道具
            if (_item.itemRefObj.itemType == tmpItem.itemRefObj.itemType)
            {
                //品质
                if (_item.quality > tmpItem.quality)
                {
                    ret = a;
                    break;
                }
                //同品质
                if (_item.quality == tmpItem.quality)
                {
                    //排id
                    if (_item.itemId > tmpItem.itemId)
                    {
                        ret = a;
                        break;
                    }
                    // An equal id logs an error and breaks with ret unchanged, so the duplicate is
                    // still inserted, at the end of the list.
                    if (_item.itemId == tmpItem.itemId)
                    {
                        Debug.LogError("错误：item表存在雷同id:" + tmpItem.itemId);
                        break;
                    }
                }
            }
        }
        _itemList.Insert(ret, _item);
    }

    public List<WCGBagItem> getItemListByType(EWCGBagItemType _type)
    {
        // Returns a new list, so callers can change it without touching the bag. NONE means every
        // item; any other type filters by item type and keeps the sorted order.
        var itemList = new List<WCGBagItem>();
        if (_type == EWCGBagItemType.NONE)
        {
            itemList.AddRange(_m_lItemList);
            return itemList;
        }
        WCGBagItem item = null;
        for (int a = 0, max = _m_lItemList.Count; a < max; a++)
        {
            item = _m_lItemList[a];
            if (item.itemRefObj.itemType == _type)
            {
                itemList.Add(item);
            }
        }
        return itemList;
    }

    #endregion

    #region 获取道具




    public WCGBagItem GetItem(long _itemId)
    {
        return _getItem(_itemId);
    }

    public WCGBagItem GetItemByUniformId(long _uniformId)
    {
        for (int a = 0, max = _m_lItemList.Count; a < max; a++)
        {
            if (_m_lItemList[a].uniformRefObj.uniform_id == _uniformId)
            {
                return _m_lItemList[a];
            }
        }

        return null;
    }

    public long GetItemCount(long _itemId)
    {
        for (int a = 0, max = _m_lItemList.Count; a < max; a++)
        {
            if (_m_lItemList[a].itemId == _itemId)
            {
                return _m_lItemList[a].count;
            }
        }

        // Absent items count as zero.
        return 0;
    }

    public long GetItemCountByUniformId(long _uniformId)
    {
        for (int a = 0, max = _m_lItemList.Count; a < max; a++)
        {
            if (_m_lItemList[a].uniformRefObj.uniform_id == _uniformId)
            {
                return _m_lItemList[a].count;
            }
        }

        return 0;
    }

    private WCGBagItem _getItem(long _itemId)
    {
        for (int a = 0, max = _m_lItemList.Count; a < max; a++)
        {
            if (_m_lItemList[a].itemId == _itemId)
            {
                return _m_lItemList[a];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns -1 when the id is not present.
    /// </summary>
    private int _getItemIdx(long _itemId)
    {
        var ret = -1;
        for (int a = 0, max = _m_lItemList.Count; a < max; a++)
        {
            if (_m_lItemList[a].itemId == _itemId)
            {
                ret = a;
                break;
            }
        }
        return ret;
    }
    #endregion
    #endregion

    #region 系统操作

    #region 使用道具，对外入口
    /// <summary>
    /// Use pipeline: the tutorial use condition must be enabled, then every cost entry must be
    /// affordable, and each failure shows its text and goes through _onUseItemsRejected. Only then
    /// is the request sent, either directly or after the selection UI when the item has options.
    /// </summary>
    public void useItems(WCGBagItem _item, long _count, Action _quitAc = null)
    {
        if (!WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_item.itemRefObj.useCondition))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_item.itemRefObj.conditionsNotEnoughDes));
            _onUseItemsRejected(_item, _quitAc);
            return;
        }

        LANRARIAGoodsPriceInfoObj obj = null;
        for (var i = 0; i < _item.itemRefObj.costItemList.Count; i++)
        {
            obj = _item.itemRefObj.costItemList[i];

            // Each cost names a uniform item whose sub_id is read as the currency type, which is
            // checked against the cost amount.
            var refUniform = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(obj.uniform_item_id);
            if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(
                    (EWCGCurrency)refUniform.sub_id, obj.num, false))
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_item.itemRefObj.costNotEnoughDes));
                _onUseItemsRejected(_item, _quitAc);
                return;
            }
        }

        if (_item.itemRefObj.optionUniformList != null && _item.itemRefObj.optionUniformList.Count > 0)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueBagSelectItemNode(_item.itemRefObj.optionUniformList
                , _item.itemRefObj.optionCount
                , (List<int> selectedIdxList) =>
                {
                    // A confirmed selection drops one pending auto-use entry and sends the chosen
                    // indices with the request; a null or empty selection sends nothing.
                    if (selectedIdxList != null && selectedIdxList.Count > 0)
                    {
                        _removeNxSelectionAutoUseItem(_item);

                        reqUseItems(_item.itemId, _count, selectedIdxList);
                    }
                }
                , () =>
                {
                    // Cancelling also removes the pending entry, so the same entry is not picked
                    // from the tail again.
                    _removeNxSelectionAutoUseItem(_item);
                }
                , !_item.itemRefObj.isAutoUse
                , _quitAc));
        }
        else
        {
            reqUseItems(_item.itemId, _count);
        }
    }
    #endregion

    // When a quit action was given, the queued unit is taken out and the quit action is called.
    private void _onUseItemsRejected(WCGBagItem _item, Action _quitAc)
    {
        // Without a quit action, the pending auto-use entry is kept.
        if (_quitAc == null)
        {
            return;
        }

        _removeNxSelectionAutoUseItem(_item);
        _quitAc();
    }

    #region 发送GS请求
    public void reqItemList()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_019_BagOp.make_019_001_ReqBagItemList());
    }

    public void reqSellItems(WCGBagItem _item, long _count)
    {
        // Only sends the sell message; the local bag is not changed here.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_019_BagOp.make_019_002_ReqBagSellItem(_item.itemId, _count));
    }

    public void reqUseItems(long _itemId, long _count, List<int> _selectedIdxList = null)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_019_BagOp.make_019_003_ReqBagUseItem(_itemId, _count,
            _selectedIdxList));
    }

    public void reqUpdateLeaveBagTime()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_019_BagOp.make_019_006_ReqLastLeftBagTime());
    }
    #endregion
    #endregion

    #region 塔-Clear
    public void clear()
    {
        // Resets the bag, the pending auto-use queue, all delegate subscribers and the red tips.
        // Views that had subscribed stop receiving events until they subscribe again.
        _m_lItemList.Clear();

        _m_lNxSelectionAutoUseItemList.Clear();
        _m_dUpdateItemEvent = null;
        _m_dAddItemEvent = null;
        _m_dRemoveItemEvent = null;
        WCGSingleton<WCGBagRedTipMgr>.instance.clear();
    }
    #endregion
}
