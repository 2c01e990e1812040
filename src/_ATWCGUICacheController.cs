using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// A window item pool that also keeps the items it has handed out and not yet taken back
/// (usedItemList), so their owner can reach every item in view.
/// </summary>
public abstract class _ATWCGUICacheController<T, TT> : _AALUICacheController<T, TT> where T : class
{
    private List<T> _m_lUsedItemList = new List<T>();

    protected _ATWCGUICacheController(int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
    }

    protected _ATWCGUICacheController(int _minCount, int _maxCount, int _addCount)
        : base(_minCount, _maxCount, _addCount)
    {
    }

    public List<T> usedItemList { get { return _m_lUsedItemList; } }

    public override T popItem()
    {
        T item = base.popItem();
        if (null != item)
        {
            _m_lUsedItemList.Add(item);
        }
        return item;
    }

    public override void pushBackCacheItem(T _item)
    {
        _m_lUsedItemList.Remove(_item);
        base.pushBackCacheItem(_item);
    }
}
