/*
 * Keeps the player's currency counts in a list indexed by the numeric value of EWCGCurrency. Each
 * single write notifies onResourceCountChg with the old and new values. Server currency lists are
 * applied one entry at a time through setValue. Affordability checks can hand off to the
 * currency's ref object to show a not-enough prompt, and a helper turns a goods price into a shop
 * price through the uniform table.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;


/// <summary>
/// Pairs a shop price with a count.
/// </summary>
public class priceInfo
{
	public LANRARIAShopGoodsPriceInfo priceInfoObj;
	public int num;
    public priceInfo(LANRARIAShopGoodsPriceInfo _priceInfo, int _num) 
    {
        priceInfoObj = _priceInfo;
        num = _num;
    }
}

public class WCGPlayerResourceMgr : WCGSingleton<WCGPlayerResourceMgr>
{
    /// <summary>
    /// Number of EWCGCurrency members; the count list gets one slot per member, so only enum values
    /// below this count can be stored.
    /// </summary>
    public static readonly int g_ResourceTypeCount = System.Enum.GetValues(typeof(EWCGCurrency)).Length;
    public System.Action<EWCGCurrency, long, long> onResourceCountChg;
    /// <summary>
    /// Slot i holds the count for the currency whose numeric value is i.
    /// </summary>
    List<long> _m_lResourceCountList = new List<long>(new long[g_ResourceTypeCount]);

	public WCGPlayerResourceMgr() 
	{
        for (int i = 0; i < g_ResourceTypeCount; i++)
        {
            _m_lResourceCountList[i] = 0;
        }

        onResourceCountChg = null;
	}

    /// <summary>
    /// 清空所有数据
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < g_ResourceTypeCount; i++)
        {
            _m_lResourceCountList[i] = 0;
        }

        // Also drops every change listener, unlike resetResourceInfo, which only zeroes the
        // counts.
        onResourceCountChg = null;
    }

	/// <summary>
	/// 设置玩家所有资源数量.
	/// </summary>
	public void setData(List<ZALSALIO_Currency> _currencys)
	{
		// Expects a non-null list; entries are applied in order, and each one fires the change
		// event.
		for (int i = 0; i < _currencys.Count; i++)
		{
			setValue(_currencys[i]);
		}
	}

	/// <summary>
	/// 设置玩家某个资源.
	/// </summary>
	public void setValue(ZALSALIO_Currency _currency)
	{
		setValue((EWCGCurrency)_currency.getType(), _currency.getValue());
	}

	/// <summary>
	/// 资源访问器.
	/// </summary>
	public long getValue(EWCGCurrency _type)
	{
        // Values at or past the list size read as 0.
        if ((int)_type >= _m_lResourceCountList.Count)
            return 0;
		return _m_lResourceCountList[(int)_type];
	}

    /// <summary>
    /// 资源设置器，单个设置
    /// </summary>
    public void setValue(EWCGCurrency _type, long _value)
    {
        if ((int)_type >= _m_lResourceCountList.Count)
            return;       

        long _oldValue = _m_lResourceCountList[(int)_type];
        _m_lResourceCountList[(int)_type] = _value;
        // Fires even when the new value equals the old one.
        if (onResourceCountChg != null)
        {
            onResourceCountChg(_type, _oldValue, _value);
        }
      
    }

    /// <summary>
    /// 某个资源是否充足. _pop : 是否需要弹出相应得不足的消息窗口.
    /// </summary>
    public bool isResourceEnough(EWCGCurrency _type, long _costNum, bool _pop = false)
    {
        // Example: 50 gems against a cost of 80 returns false, and with _pop true the gem's ref
        // object is asked to show its not-enough prompt.
        if (getValue(_type) >= _costNum)
            return true;

        if (_pop)
        {
            _popResourceNotEnough(_type);
        }

        return false;
    }

    /// <summary>
    /// 类型不足时弹框
    /// </summary>
    void _popResourceNotEnough(EWCGCurrency _type)
    {
        WCGPlayerResObj resObj = WCGSingleton<WCGRefCoreMgr>.instance.playerResMap.getRef((int)_type);
        if (resObj == null) return;
        resObj.dealResNotEnoughGoTo(true);
    }

    public LANRARIAShopGoodsPriceInfo transfromUnifromInfo(LANRARIAGoodsPriceInfoObj _priceInfo)
    {
        if (_priceInfo == null) return null;
        WCGSOUniformRefObj _refObj = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_priceInfo.uniform_item_id);
        // Returns null when the price or its uniform ref is missing; otherwise it copies the ref's
        // ids, type and icon and keeps the price's num.
        if (_refObj == null) return null;

        return new LANRARIAShopGoodsPriceInfo()
        {
            uniformId = _refObj.uniform_id,
            subId = _refObj.sub_id,
            type = _refObj.type,
            resIcon = _refObj.icon,
            num = _priceInfo.num,
        };
    }

    public void resetResourceInfo()
    {
        for (int i = 0; i < g_ResourceTypeCount; i++)
        {
            _m_lResourceCountList[i] = 0;
        }
    }
}
