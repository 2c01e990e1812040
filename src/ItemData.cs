using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 物品数据结构.
/// </summary>
public class ItemData : _IItemData
{
    private EWCGItemType _m_eItemType;
    private long _m_lSubId;
    private long _m_iCount;
    private long _m_iSrcCount;
    private WCGSOUniformRefObj unifromRef;

    /// <summary>
    /// 显示图标索引
    /// </summary>
    public long _m_lExShowType;

    public ItemData()
    {
        _m_eItemType = EWCGItemType.NONE;
        _m_lSubId = 0;
        _m_iCount = 0;
        _m_iSrcCount = 0;
        _m_lExShowType = 0;
    }
    /// <summary>
    /// The two-argument constructors set the source count equal to the count.
    /// </summary>
    public ItemData(WCGSOUniformRefObj _uniformRef, long _count)
    {
        setData(_uniformRef, _count, _count);
    }
    public ItemData(WCGSOUniformRefObj _uniformRef, long _count,long _srcCount)
    {
        setData(_uniformRef, _count, _srcCount);
    }
    /// <summary>
    /// An unknown id only logs an error. The item is still built, with type NONE and sub id 0, and
    /// its getters fall back to defaults.
    /// </summary>
    public ItemData(long _uniformId, long _count)
    {
        unifromRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_uniformId);
        if (unifromRef == null)
        {
            Debug.LogError("在全局表查询不到uniformid： " + _uniformId + "的静态数据.");
        }
        setData(unifromRef, _count, _count);
    }
    public ItemData(long _uniformId, long _count, long _srcCount)
    {
        unifromRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_uniformId);
        if (unifromRef == null)
        {
            Debug.LogError("在全局表查询不到uniformid： " + _uniformId + "的静态数据.");
        }
        setData(unifromRef, _count, _srcCount);
    }
    public ItemData(EWCGItemType _type, long _subId, long _count)
    {
        unifromRef = WCGSingleton<WCGRefCoreMgr>.instance.getUniformRef(_type, _subId);
        if (unifromRef == null)
        {
            Debug.LogError("在全局表查询不到静态数据, itemType: " + _type + "\t\tsubId:  " + _subId);
        }
        setData(unifromRef, _count, _count);
    }
    /// <summary>
    /// This int overload is kept separate from the long one; both route through getUniformRef.
    /// </summary>
    public ItemData(EWCGItemType _type, int _subId, long _count)
    {
        unifromRef = WCGSingleton<WCGRefCoreMgr>.instance.getUniformRef(_type, _subId);
        if (unifromRef == null)
        {
            Debug.LogError("在全局表查询不到静态数据, itemType: " + _type + "\t\tsubId:  " + _subId);
        }
        setData(unifromRef, _count,_count);
    }
    public ItemData(EWCGItemType _type, int _subId, long _count,long _srcCount)
    {
        unifromRef = WCGSingleton<WCGRefCoreMgr>.instance.getUniformRef(_type, _subId);
        if (unifromRef == null)
        {
            Debug.LogError("在全局表查询不到静态数据, itemType: " + _type + "\t\tsubId:  " + _subId);
        }
        setData(unifromRef,_count,_srcCount);
    }
    /// <summary>
    /// 物品统一ID.
    /// </summary>
    public long uniformId
    {
        get
        {
            return unifromRef != null ? unifromRef.uniform_id : 0;
        }
    }
    /// <summary>
    /// 物品子ID.
    /// </summary>
    public long subId
    {
        get
        {
            return _m_lSubId;
        }
    }

    /// <summary>
    /// 物品显示类型
    /// </summary>
    public long ExShowType
    {
        get
        {
            return _m_lExShowType;
        }
    }

    /// <summary>
    /// 获取物品数量.
    /// </summary>
    /// <returns>The count.</returns>
    public long getCount()
    {
        return _m_iCount;
    }
    /// <summary>
    /// 获取原始数量.
    /// </summary>
    /// <returns>The count.</returns>
    public long getSrcCount()
    {
        return _m_iSrcCount;
    }
    /// <summary>
    /// 获取物品名称.
    /// </summary>
    /// <returns>The item name.</returns>
    public string getItemName()
    {
        return unifromRef != null ? unifromRef.getName() : string.Empty;
    }
    /// <summary>
    /// 获取品质.
    /// </summary>
    /// <returns>The quality.</returns>
    public EWCGQuality getQuality()
    {
        return unifromRef != null ? unifromRef.quality : EWCGQuality.WHITE;
    }
    /// <summary>
    /// 获取物品图标.
    /// </summary>
    /// <returns>The icon.</returns>
    public WCGGSpriteIndex getIcon()
    {
        return unifromRef != null ? unifromRef.icon : null;
    }
    /// <summary>
    /// 获取物品贴图图标.
    /// </summary>
    /// <returns></returns>
    public WCGGTextureIndex getTexIcon()
    {
        return unifromRef != null ? unifromRef.texIcon : null;
    }
    /// <summary>
    /// 获取品质图标.
    /// </summary>
    /// <returns>The quality icon.</returns>
    public WCGGSpriteIndex getQualityIcon()
    {
        return unifromRef != null ? unifromRef.getQualityIcon() : null;
    }

    /// <summary>
    /// 获取物品类型.
    /// </summary>
    /// <returns>The item type.</returns>
    public EWCGItemType getItemType()
    {
        return unifromRef != null ? unifromRef.type : EWCGItemType.NONE;
    }
    /// <summary>
    /// 返回货币类型.
    /// </summary>
    /// <returns></returns>
    public EWCGCurrency getCurrencyType()
    {
        // Uses the cached _m_eItemType, whereas getItemType reads from the reference. The two
        // agree only after setData has succeeded.
        if (_m_eItemType == EWCGItemType.CURRENCY)
        {
            return (EWCGCurrency)_m_lSubId;
        }
        return EWCGCurrency.NONE;
    }

    /// <summary>
    /// 是否不可显示.
    /// </summary>
    public bool GetCanNotShow()
    {
        // Without a reference the item counts as not showable.
        return unifromRef != null ? unifromRef.cannot_show : true;
    }

    /// <summary>
    /// 判断是否是碎片.
    /// </summary>
    /// <returns></returns>
    public bool isChip()
    {
        EWCGItemType itemT = getItemType();
        return itemT == EWCGItemType.CARD_CHIP || itemT == EWCGItemType.RUNE_CHIP;
    }

    /// <summary>
    /// 设置物品信息.
    /// </summary>
    /// <param name="_uniformRef">ref</param>
    /// <param name="_count">count</param>
    /// <param name="_srcCount">srcCount</param>
    public void setData(WCGSOUniformRefObj _uniformRef, long _count,long _srcCount)
    {
        _m_iCount = _count;
        _m_iSrcCount = _srcCount;

        if (_uniformRef == null)
        {
            return;
        }
        _m_eItemType = _uniformRef.type;
        _m_lSubId = _uniformRef.sub_id;
        unifromRef = _uniformRef;
        _m_lExShowType = _uniformRef.exShowType;
    }
    /// <summary>
    /// 设置物品数量.
    /// </summary>
    /// <param name="_count">Count.</param>
    public void setCount(long _count)
    {

        if (_m_iCount == _count)
        {
            return;
        }
        _m_iCount = _count;
    }
    /// <summary>
    /// 设置原始数量.
    /// </summary>
    /// <param name="_srcCount"> srcCount.</param>
    public void setSrcCount(long _srcCount)
    {

        if (_m_iSrcCount == _srcCount)
        {
            return;
        }
        _m_iSrcCount = _srcCount;
    }
    /// <summary>
    /// 判断是否是英雄.
    /// </summary>
    /// <returns></returns>
    public bool isHero()
    {
        if (unifromRef == null)
        {
            return false;
        }
        return unifromRef.isHero();
    }
    /// <summary>
    /// 转换各种类型的物品列表.
    /// </summary>
    /// <param name="_fromItemlist">原物品列表.</param>
    /// <param name="_toItemList">目标物品列表.</param>
    public static void transformItemList(List<Common.ZALSALIO_UniformItem> _fromItemlist, List<ItemData> _toItemList)
    {
        if (_fromItemlist == null || _toItemList == null)
        {
            return;
        }
        _toItemList.Clear();

        Common.ZALSALIO_UniformItem uniformItem = null;
        ItemData itemData = null;
        for (int i = 0; i < _fromItemlist.Count; i++)
        {
            uniformItem = _fromItemlist[i];
            if (uniformItem == null)
            {
                continue;
            }
            itemData = new ItemData(uniformItem.getUniformId(), uniformItem.getCount());
            if (itemData.unifromRef == null || itemData.unifromRef.cannot_show)
            {
                continue;
            }

            _toItemList.Add(itemData);
        }

    }
    /// <summary>
    /// 查找奖品信息列表.
    /// </summary>
    /// <param name="_rewardID">Reward I.</param>
    /// <param name="_itemList">物品列表.</param>
    public static void findItemList(long _rewardID, List<ItemData> _itemList)
    {
        if (_itemList == null)
        {
            return;
        }
        _itemList.Clear();
        //获取奖励信息
        WCGRewardRefObj rewardRef = WCGSingleton<WCGRefCoreMgr>.instance.rewardMap.getRef(_rewardID);
        if (rewardRef == null || rewardRef.reward_info_list == null)
        {
            return;
        }

        ItemData itemData = null;
        WCGRewardInfo rewardInfo = null;
        WCGRewardItemInfo rewardItemInfo = null;
        for (int i = 0; i < rewardRef.reward_info_list.Count; i++)
        {
            rewardInfo = rewardRef.reward_info_list[i];
            if (rewardInfo == null || rewardInfo.reward_info_list == null)
            {
                continue;
            }
            for (int j = 0; j < rewardInfo.reward_info_list.Count; j++)
            {
                rewardItemInfo = rewardInfo.reward_info_list[j];
                if (rewardItemInfo == null)
                {
                    continue;
                }
                itemData = new ItemData(rewardItemInfo.uniform_id, rewardItemInfo.uniform_count);
                if (itemData.unifromRef == null)
                {
                    continue;
                }
                _itemList.Add(itemData);
            }
        }


    }

    /// <summary>
    /// 判断是否是同种类型.
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static bool operator ==(ItemData a, ItemData b)
    {
        // System.Object.ReferenceEquals had to be used instead of == or != 
        // because the class is overriding the equality operator
        if (System.Object.ReferenceEquals(a, b))
        {
            return true;
        }

        // need cast as otherwise == would call this overload
        if ((object)a == null || (object)b == null)
        {
            return false;
        }

        // compare the contents of the object 
        if (a._m_eItemType != b._m_eItemType) return false;
        if (a._m_lSubId != b._m_lSubId) return false;
        if (a._m_iCount != b._m_iCount) return false;

        return true;
    }
    public static bool operator !=(ItemData a, ItemData b)
    {
        return !(a == b);
    }
    /// <summary>
    /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
    /// </summary>
    /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
    /// <filterpriority>2</filterpriority>
    public override bool Equals(object obj)
    {
        if (obj is ItemData)
        {
            ItemData target = obj as ItemData;
            if (target._m_eItemType != this._m_eItemType) return false;
            if (target._m_lSubId != this._m_lSubId) return false;
            if (target._m_iCount != this._m_iCount) return false;
            return true;

        }
        return false;
    }

    /// <summary>
    /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    /// <filterpriority>2</filterpriority>
    public override int GetHashCode()
    {
        // Hashes the same three fields that equality compares, so equal items hash equal.
        return _m_eItemType.GetHashCode() ^ _m_lSubId.GetHashCode() ^ _m_iCount.GetHashCode();
    }
    /// <summary>
    /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
    /// </returns>
    /// <filterpriority>2</filterpriority>
    public override string ToString()
    {
        return string.Format("物品类型: {0}, 子id： {1}, 数量： {2}",_m_eItemType, _m_lSubId, _m_iCount);
    }

}
