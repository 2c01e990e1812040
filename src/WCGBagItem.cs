/*
 * Holds one bag entry built from the server's bag item info. The id, count and last get time are
 * copied, and the item and uniform reference rows are looked up by item id, with quality taken
 * from the uniform row. The update methods change the count, get time and visited flag in place,
 * and isNewItem combines that flag with the player's LAST_LEFT_BAG_TIME parameter.
 */
using UnityEngine;
using Common;

public class WCGBagItem 
{
    #region 属性 访问器(public)

    public long itemId
    {
        get { return _m_lItemId; }
    }

    public long count
    {
        get { return _m_lCount; }
    }

    public int lastGetTimes
    {
        get { return _m_iLastGetTimes; }
    }

    /// <summary>
    /// An item is new only if its detail is not yet visited and it was obtained after the bag was
    /// last left. For example, a get time of 1000 and a left time of 900 give 100 &gt; 0, so true;
    /// equal times give false.
    /// </summary>
    public bool isNewItem
    {
         get
        {
            if (_m_bIsDetailVisited)
            {
                return false;
            }
            return _m_iLastGetTimes - (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LAST_LEFT_BAG_TIME] > 0;
        }
    }

    public bool isNxSelection
    {
        get 
        {
            if (itemRefObj.optionUniformList != null && itemRefObj.optionUniformList.Count > 0)
                return true;
            else
                return false;
        }
    }
    public bool isAutoUse
    {
        
        get
        {
            if (itemRefObj == null)
            {
                return false;
            }
            return itemRefObj.isAutoUse;
        }
    }

    public bool isDetailVisited
    {       
         set { _m_bIsDetailVisited = value; }
    }

    public EWCGQuality quality
    {
        get { return _m_eQuality; }
    }

    public WCGItemRefObj itemRefObj
    {
        get { return _m_rItemRefObj; }
    }

    public WCGSOUniformRefObj uniformRefObj
    {
        get { return _m_rUniformRefObj; }
    }

    #endregion

    #region 构造方法

    public WCGBagItem(ZALSALIO_BagItemInfo _itemInfo)
    {
        _m_lItemId = _itemInfo.getItemId();
        _m_lCount = _itemInfo.getItemCount();
        _m_iLastGetTimes = _itemInfo.getLastGetTimeS();
        _m_rItemRefObj = WCGSingleton<WCGRefCoreMgr>.instance.itemMap.getRef(_itemInfo.getItemId());
        // If the item row is missing, the uniform lookup is skipped, so uniformRefObj stays null
        // and quality keeps its default value; quality also stays default when only the uniform
        // row is missing.
        if (_m_rItemRefObj == null)
        {
            Debug.LogError("错误：bag_item表查找不到此id:" + _m_lItemId);
            return;
        }
        _m_rUniformRefObj = WCGSingleton<WCGRefCoreMgr>.instance.getUniformRef(EWCGItemType.BAG_ITEM, _m_lItemId);
        if (_m_rUniformRefObj == null)
        {
            Debug.LogError("错误：uniform表查找不到与item id 具有映射关系的uniform id,item id:" + _m_lItemId);
            return;
        }
        _m_eQuality = _m_rUniformRefObj.quality;
    }

    #endregion

    #region 方法

    // 刷新数量
    public void updateCount(long _count)
    {
        _m_lCount = _count;
    }
    // 更新获得时间
    public void updateGetTime(int _getTime)
    {
        _m_iLastGetTimes =  _getTime;
    }
    // 更新新物品标记
    public void updateNewFlag(bool _isNew)
    {
        // Passing true only clears the visited flag; isNewItem then still depends on the time
        // comparison and is not forced to true.
        _m_bIsDetailVisited = !_isNew;
    }
    #endregion

    #region
    private long _m_lItemId;
    private long _m_lCount;
    private int _m_iLastGetTimes;
    private bool _m_bIsDetailVisited;
    private EWCGQuality _m_eQuality;

    private WCGItemRefObj _m_rItemRefObj;
    private WCGSOUniformRefObj _m_rUniformRefObj;

    #endregion
}
