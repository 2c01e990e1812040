/*
 * Shows an item's sell prices in a fixed pool of price-item sub-windows, one slot per entry of the
 * item's sellPrice list. _onWndInitDone builds the pool from the mono's priceItemMonoList. init
 * copies the prices into reusable WCGBagPriceData objects, binds them to the first slots and hides
 * the rest. setPrice later updates one slot by uniform id. init relies on the pool, so it has to
 * run after window initialisation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using GarvaFen;

public class WCGGGUIWndBagPriceList : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBagPriceList>
{
    /// <summary>
    /// Pool of slot windows, fixed once init-done has run; its Count is the largest number of price
    /// entries init accepts, and it stays empty if the mono has no item list.
    /// </summary>
    List<WCGGGUIWndBagPriceItem> _m_lPriceItemWndList = new List<WCGGGUIWndBagPriceItem>();
    List<WCGBagPriceData> _m_lPriceDataList = new List<WCGBagPriceData>();
    public WCGGGUIWndBagPriceList(WCGGGUIMonoBagPriceList _wnd) :
        base(_wnd)
    {
    }

    protected override void _onDiscard()
    {
        for (int index = 0; index < _m_lPriceItemWndList.Count; index++)
        {
            _m_lPriceItemWndList[index].discard();
        }
        _m_lPriceItemWndList.Clear();
        _m_lPriceDataList.Clear();
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd.priceItemMonoList)
        {
            return;
        }
        _m_lPriceItemWndList = new List<WCGGGUIWndBagPriceItem>();
        WCGGGUIWndBagPriceItem itemWnd = null;
        for (int index = 0, imax = wnd.priceItemMonoList.Count; index < imax; index++)
        {
            itemWnd = new WCGGGUIWndBagPriceItem(wnd.priceItemMonoList[index]);
            _m_lPriceItemWndList.Add(itemWnd);
        }
    }

    public void init(WCGBagItem _item)
    {
        if (null == _item)
        {
            return;
        }
        int maxCount = _m_lPriceItemWndList.Count;
        int count = _item.itemRefObj.sellPrice.Count;
        // With too many price entries it logs an error and leaves every slot as it was, rather
        // than indexing past the pool.
        if (count > maxCount)
        {
            UnityEngine.Debug.LogError("售价货币类型超过数量上限");
            return;
        }
        _copyDataList(_item.itemRefObj.sellPrice);
        for (int index = 0, imax = _m_lPriceDataList.Count; index < imax; index++)
        {
            _m_lPriceItemWndList[index].showWnd();
            _m_lPriceItemWndList[index].init(_m_lPriceDataList[index]);
        }
        // Hides the leftover slots: with 3 slots and 2 prices, slots 0 and 1 are shown and filled
        // and slot 2 is hidden.
        for (int index = _m_lPriceDataList.Count; index < maxCount; index++)
        {
            _m_lPriceItemWndList[index].hideWnd();
        }
    }

    public void setPrice(long _uniformId, long _price)
    {
        // Updates only the first slot whose getUniformId equals the id; an unknown id is ignored.
        WCGGGUIWndBagPriceItem item = _m_lPriceItemWndList.Find(x => x.getUniformId() == _uniformId);
        if (null != item)
        {
            item.setPrice(_price);
        }
    }

    void _copyDataList(List<LANRARIAGoodsPriceInfoObj> _priceRefData)
    {
        if (null == _m_lPriceDataList)
        {
            _m_lPriceDataList = new List<WCGBagPriceData>();
        }
        WCGBagPriceData data = null;
        for (int index = 0, imax = _priceRefData.Count; index < imax; index++)
        {
            // Reuses the data object already at this index and only allocates when the list is
            // shorter, so repeated init calls do not build new objects.
            if (_m_lPriceDataList.Count < index + 1)
            {
                data = new WCGBagPriceData();
                _m_lPriceDataList.Add(data);
            }
            else
            {
                data = _m_lPriceDataList[index];
            }
            data.setData(_priceRefData[index].uniform_item_id, _priceRefData[index].num);
        }
        // Trims surplus entries so the list length equals the price count; for example 3 cached
        // entries and 2 prices gives RemoveRange(2, 1).
        if (_m_lPriceDataList.Count > _priceRefData.Count)
        {
            int countDif = _m_lPriceDataList.Count - _priceRefData.Count;
            _m_lPriceDataList.RemoveRange(_priceRefData.Count,countDif);
        }
    }
}
