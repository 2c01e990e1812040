/*
 * Fills the binding grid with one item per login platform other than GUEST, reusing items it has
 * already created. _m_lItemList holds those items in display order. refreshSDKLoginGrid shows and
 * fills the first N of them, creates more through addItemWnd when needed, and hides the rest.
 * Reset empties the tracking list, so the next refresh asks the container for new items.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndSDKBindGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoSDKBindGridItem, WCGGGUIMonoSDKBindGrid, WCGGGUIWndSDKBindGridItem> {
	//下面的为自定义变量和方法

    private List<WCGGGUIWndSDKBindGridItem> _m_lItemList;

    public WCGGGUIWndSDKBindGrid(WCGGGUIMonoSDKBindGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndSDKBindGridItem _createItemWnd(WCGGGUIMonoSDKBindGridItem _itemMono)
    {
        return new WCGGGUIWndSDKBindGridItem(_itemMono);
    }

    protected override void _onDiscard()
    {
        _m_lItemList = null;
    }

	protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Only this list is cleared; after a reset, refreshSDKLoginGrid gets its items from addItemWnd
    /// again.
    /// </summary>
    protected override void _onReset()
    {
        if(_m_lItemList!=null)
        {
            _m_lItemList.Clear();
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        _m_lItemList = new List<WCGGGUIWndSDKBindGridItem>();
    }

    /// <summary>
    /// For example, with platforms GUEST, A and B and three pooled items, items 0 and 1 show A and
    /// B, and item 2 is hidden.
    /// </summary>
    public void refreshSDKLoginGrid()
    {
        List<WCGSDKLoginPlatformInfo> sdkLoginList = WCGSingleton<WCGSDKDataMgr>.instance.sdkLoginPlatformList;
        int index = 0;
        int itemCount = 0;
        WCGGGUIWndSDKBindGridItem gridItem = null;
        WCGSDKLoginPlatformInfo loginInfo = null;
        for(index=0;index<sdkLoginList.Count;index++)
        {        
            loginInfo = sdkLoginList[index];

            if (loginInfo.loginType == EWCGAppLoginPlatformType.GUEST)
            {
                continue;
            }

            if (itemCount < _m_lItemList.Count)
            {
                gridItem = _m_lItemList[itemCount];
            }
            else
            {
                // If the container cannot provide an item, that platform is skipped and itemCount
                // does not advance.
                gridItem = addItemWnd();
                if (gridItem == null)
                {
                    continue;
                }
                _m_lItemList.Add(gridItem);
            }

            gridItem.showWnd();
            gridItem.refreshItem(loginInfo);

            itemCount++;
        }
        
        // Surplus items are hidden but kept, so a later refresh with more platforms can reuse
        // them.
        for(index = itemCount ; index < _m_lItemList.Count ; index ++)
        {
            _m_lItemList[index].hideWnd();
        }
    }
}
