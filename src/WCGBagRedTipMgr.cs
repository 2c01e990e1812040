using System.Collections.Generic;

/// <summary>
/// The red tips of the bag: the items new since the player last left the bag, until each is
/// opened, removed, or its tab (or the whole bag) is cleared. Counts are per bag tab (item type;
/// NONE is every item) and for the bag's entry on the main bar.
/// </summary>
public class WCGBagRedTipMgr
{
    private Dictionary<long, WCGBagItem> _m_dicRedTipItems = new Dictionary<long, WCGBagItem>();

    /// <summary>
    /// An item that is new gets a red tip.
    /// </summary>
    public void onAddItem(WCGBagItem _item)
    {
        if (null == _item || !_item.isNewItem)
        {
            return;
        }

        _m_dicRedTipItems[_item.itemId] = _item;
    }

    public void onRemoveItem(WCGBagItem _item)
    {
        if (null == _item)
        {
            return;
        }

        _m_dicRedTipItems.Remove(_item.itemId);
    }

    public void onItemVisited(WCGBagItem _item)
    {
        onRemoveItem(_item);
    }

    public int getBagRedTipNum()
    {
        return _m_dicRedTipItems.Count;
    }

    public int getTabRedTipNum(EWCGBagItemType _type)
    {
        int num = 0;
        foreach (WCGBagItem item in _m_dicRedTipItems.Values)
        {
            if (_isOfTab(item, _type))
            {
                num++;
            }
        }
        return num;
    }

    public void clearTabRedTipNum(EWCGBagItemType _type)
    {
        List<long> idList = new List<long>();
        foreach (KeyValuePair<long, WCGBagItem> pair in _m_dicRedTipItems)
        {
            if (_isOfTab(pair.Value, _type))
            {
                idList.Add(pair.Key);
            }
        }

        for (int i = 0; i < idList.Count; i++)
        {
            _m_dicRedTipItems.Remove(idList[i]);
        }
    }

    public void clear()
    {
        _m_dicRedTipItems.Clear();
    }

    private bool _isOfTab(WCGBagItem _item, EWCGBagItemType _type)
    {
        return _type == EWCGBagItemType.NONE || (null != _item.itemRefObj && _item.itemRefObj.itemType == _type);
    }
}
