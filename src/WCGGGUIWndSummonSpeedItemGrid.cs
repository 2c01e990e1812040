/*
 * Lists one speed-up item window per prop in the bag, reusing pooled windows and hiding the ones
 * it does not need. RefreshContent fills it; the list is created at init, or lazily on the first
 * refresh.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndSummonSpeedItemGrid : _ATALUGUISubWndBasicContainer<WCGGGUIMonoSummonSpeedItem, WCGGGUIMonoSummonSpeedItemGrid, WCGGGUIWndSummonSpeedItem>
{
    #region 私有成员
    private List<WCGGGUIWndSummonSpeedItem> _m_wItems;
    #endregion

    #region 构造&析构
    public WCGGGUIWndSummonSpeedItemGrid(WCGGGUIMonoSummonSpeedItemGrid _containerMono) : base(_containerMono) { }
    /// <summary>
    /// Factory the base container calls when addItemWnd needs a new item window.
    /// </summary>
    protected override WCGGGUIWndSummonSpeedItem _createItemWnd(WCGGGUIMonoSummonSpeedItem _itemMono)
    {
        return new WCGGGUIWndSummonSpeedItem(_itemMono);
    }
    /// <summary>
    /// No fallback texture or texture cache is supplied for this grid.
    /// </summary>
    protected override Texture _defaultReplaceTexture
    {
        get { return null; }
    }
    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return null; }
    }
    protected override void _onDiscard()
    {
        if (null!=_m_wItems)
        {
            _m_wItems.Clear();
        }
        _m_wItems = null;
    }
    #endregion

    #region 基类接口-公开
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onShowWnd() { }
    protected override void _onWndInitDone()
    {
        if(null==wnd)
        {
            return;
        }
        _m_wItems = new List<WCGGGUIWndSummonSpeedItem>();
    }
    #endregion

    #region 公开接口
    public void RefreshContent()
    {
        if(null==_m_wItems)
        {
            _m_wItems = new List<WCGGGUIWndSummonSpeedItem>();
        }
        List<WCGBagItem> itemList = WCGSingleton<WCGBagMgr>.instance.getItemListByType(EWCGBagItemType.PROPS);
        WCGGGUIWndSummonSpeedItem wndItem = null;
        int duringIndex = 0;
        // Windows are matched to props by index: existing ones are reused, and a new one is added
        // only when the prop count exceeds the pool.
        for (int i = 0; i < itemList.Count; ++i)
        {
            if (i >= _m_wItems.Count)
            {
                wndItem = addItemWnd();
                _m_wItems.Add(wndItem);
            }
            else
            {
                wndItem = _m_wItems[i];
            }

            if (null == wndItem)
            {
                continue;
            }
      
            wndItem.showWnd();
            wndItem.RefreshCount();
            ++duringIndex;
        }

        // Pooled windows past the last refreshed one are hidden, not removed. Example: 3 props and
        // 5 windows show indices 0 to 2 and hide 3 and 4.
        for (int i = duringIndex; i < _m_wItems.Count; ++i)
        {
            if (null != _m_wItems[i])
            {
                _m_wItems[i].hideWnd();
            }
        }
    }
    #endregion
}
