using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 物品数据结构.
/// </summary>
public class ItemShowData : _IItemData
{
    private EWCGItemType _m_eItemType;
    private long _m_lSubId;
    private string _m_iShowNum;
    private WCGSOUniformRefObj unifromRef;

    /// <summary>
    /// _m_iShowNum starts as an empty string, not null, so Equals and GetHashCode stay valid on
    /// default instances.
    /// </summary>
    public ItemShowData()
    {
        _m_eItemType = EWCGItemType.NONE;
        _m_lSubId = 0;
        _m_iShowNum = string.Empty;
    }
   
    /// <summary>
    /// Passing a null _num breaks setCount, equality and hashing, all of which call methods on the
    /// string.
    /// </summary>
    public ItemShowData(WCGSOUniformRefObj _uniformRef, string _num)
    {
        setData(_uniformRef, _num);
    }
    public ItemShowData(long _uniformId, string _num )
    {
        unifromRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_uniformId);
        if (unifromRef == null)
        {
            Debug.LogError("在全局表查询不到uniformid： " + _uniformId + "的静态数据.");
        }
        setData(unifromRef, _num);
    }
    public ItemShowData(EWCGItemType _type, int _subId, string _num)
    {
        unifromRef = WCGSingleton<WCGRefCoreMgr>.instance.getUniformRef(_type, _subId);
        if (unifromRef == null)
        {
            Debug.LogError("在全局表查询不到静态数据, itemType: " + _type + "\t\tsubId:  " + _subId);
        }
        setData(unifromRef, _num);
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
    /// 获取物品数量.
    /// </summary>
    /// <returns>The count.</returns>
    public string getShowNum()
    {
        return _m_iShowNum;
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
        if (_m_eItemType == EWCGItemType.CURRENCY)
        {
            return (EWCGCurrency)_m_lSubId;
        }
        return EWCGCurrency.NONE;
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
    /// <param name="_uniformRef">Uniform reference.</param>
    /// <param name="_num">Num.</param>
    public void setData(WCGSOUniformRefObj _uniformRef, string _num)
    {
        _m_iShowNum = _num;

        if (_uniformRef == null)
        {
            return;
        }
        _m_eItemType = _uniformRef.type;
        _m_lSubId = _uniformRef.sub_id;
        unifromRef = _uniformRef;
    }
    /// <summary>
    /// 设置物品数量.
    /// </summary>
    /// <param name="_num">Num.</param>
    public void setCount(string _num)
    {

        if (_m_iShowNum.Equals(_num))
        {
            return;
        }
        _m_iShowNum = _num;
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

        if (unifromRef.type != EWCGItemType.CARD && unifromRef.type != EWCGItemType.CARD_CHIP)
        {
            return false;
        }
        WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(unifromRef.sub_id);
        if (actorRef == null)
        {
            return false;
        }
        if (actorRef.actor_type != EWCGActorType.HERO)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 判断是否是同种类型.
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static bool operator ==(ItemShowData a, ItemShowData b)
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
        if (!a._m_iShowNum.Equals(b._m_iShowNum)) return false;

        return true;
    }
    public static bool operator !=(ItemShowData a, ItemShowData b)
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
        if (obj is ItemShowData)
        {
            ItemShowData target = obj as ItemShowData;
            if (target._m_eItemType != this._m_eItemType) return false;
            if (target._m_lSubId != this._m_lSubId) return false;
            if (!target._m_iShowNum.Equals(this._m_iShowNum)) return false;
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
        return _m_eItemType.GetHashCode() ^ _m_lSubId.GetHashCode() ^ _m_iShowNum.GetHashCode();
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
        return string.Format("物品类型: {0}, 子id： {1}, 数量： {2}", _m_eItemType, _m_lSubId, _m_iShowNum);
    }
    /// <summary>
    /// 查找展示物品列表.
    /// </summary>
    /// <param name="_rewardID">Reward I.</param>
    /// <param name="_itemShowList">集合列表.</param>
    public static void findItemList(long _rewardID, List<ItemShowData> _itemShowList)
    {
        if (_itemShowList == null)
        {
            return;
        }
        _itemShowList.Clear();
        //获取奖励信息
        WCGRewardRefObj rewardRef = WCGSingleton<WCGRefCoreMgr>.instance.rewardMap.getRef(_rewardID);
        if (rewardRef == null || rewardRef.reward_info_list == null)
        {
            return;
        }

        ItemShowData itemShowData = null;
        //显示物品
        if (rewardRef.reward_show.Count > 0)
        {
            int count = Mathf.Min(rewardRef.reward_show.Count, rewardRef.reward_show_num.Count);
            for (int i = 0; i < count; ++i)
            {
                itemShowData = new ItemShowData(rewardRef.reward_show[i], rewardRef.reward_show_num[i]);
                if (itemShowData.unifromRef == null|| itemShowData.unifromRef.cannot_show)
                {
                    continue;
                }
                _itemShowList.Add(itemShowData);
            }
        }
        else 
        {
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
                    // The fallback uses the raw count as text, with no formatting.
                    itemShowData = new ItemShowData(rewardItemInfo.uniform_id, rewardItemInfo.uniform_count.ToString());
                    if (itemShowData.unifromRef == null|| itemShowData.unifromRef.cannot_show)
                    {
                        continue;
                    }
                    _itemShowList.Add(itemShowData);
                }
            }
        }
    }
}
