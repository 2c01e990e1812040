/*
 * Keeps one item window per SDK login platform inside a container and reuses the items across
 * refreshes. refreshSDKLoginGrid walks the platform list from WCGSDKDataMgr. For each entry it
 * reuses the stored item at the same index or adds a new one, shows it and refreshes it with the
 * requested mode. Stored items past the list's length are then hidden.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 开始界面菜单
/// </summary>
public class WCGPGUIWndSDKLoginGrid : _AWCGPGUIBasicSubWndContainer<WCGPGUIMonoSDKLoginGridItem,WCGPGUIMonoSDKLoginGrid,WCGPGUIWndSDKLoginGridItem>
{
    /// <summary>
    /// Created in _onWndInitDone, cleared on reset and nulled on discard; refreshSDKLoginGrid needs
    /// it to be non-null.
    /// </summary>
    List<WCGPGUIWndSDKLoginGridItem> _m_lItemList;

    public WCGPGUIWndSDKLoginGrid(WCGPGUIMonoSDKLoginGrid _containerMono)
        : base(_containerMono)
	{}

    protected override WCGPGUIWndSDKLoginGridItem _createItemWnd(WCGPGUIMonoSDKLoginGridItem _itemMono)
    {
        return new WCGPGUIWndSDKLoginGridItem(_itemMono);
    }

    protected override void _onDiscard()
    {
        _m_lItemList = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_lItemList != null)
        {
            _m_lItemList.Clear();
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        _m_lItemList = new List<WCGPGUIWndSDKLoginGridItem>();
    }

    #region 公共逻辑
    public void refreshSDKLoginGrid(EWCGSDKLoginShowType _showType)
    {
        List<WCGSDKLoginPlatformInfo> _loginPlatformInfoList = WCGSingleton<WCGSDKDataMgr>.instance.sdkLoginPlatformList;

        int _i = 0;
        WCGPGUIWndSDKLoginGridItem _itemWnd = null;
        WCGSDKLoginPlatformInfo _loginPlatformInfo = null;

        for (_i = 0; _i < _loginPlatformInfoList.Count; _i++)
        {
            _loginPlatformInfo = _loginPlatformInfoList[_i];

            // Items are only ever added, never removed, so the list grows to the largest platform
            // count seen.
            if (_i >= _m_lItemList.Count)
            {
                _itemWnd = addItemWnd();

                if (_itemWnd == null)
                {
                    // When addItemWnd returns null, that platform gets no item and nothing is
                    // added to the list.
                    continue;
                }
                _m_lItemList.Add(_itemWnd);
            }
            else
            {
                _itemWnd = _m_lItemList[_i];
            }

            // Shown before refreshItem, which may hide it again in LAST_AND_MORE mode.
            _itemWnd.showWnd();
            _itemWnd.refreshItem(_loginPlatformInfo, _showType);
        }


        // For example, with 3 platforms and 5 stored items, items 3 and 4 are hidden but kept for
        // reuse.
        for (_i = _loginPlatformInfoList.Count; _i < _m_lItemList.Count; _i++)
        {
            _m_lItemList[_i].hideWnd();
        }

    }
    #endregion
}
