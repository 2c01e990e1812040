/*
 * Shows one shop's goods in a sub-window loaded from a prefab given by asset path info under a
 * given parent, with a countdown to the next goods refresh. _onWndInitDone finds the shop manager
 * for the shop type and creates the goods grid. On show, a per-frame task runs _update, and
 * handlers for level-up, card-chip, currency and shop manager events are attached; hiding detaches
 * them. Goods come from the manager's cached list while its refresh time lies ahead, and otherwise
 * from a new list request, which _update also sends when the countdown reaches zero.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndShopBar : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoShopBar>
{
    private string _m_sAssetPath;
    private string _m_sObjName;
    private EWCGShopType _m_eShopType;
    private LANRARIACommonShopMgr shopMgr;

    private WCGGGUIWndShopGoodsGrid _m_wShopGoodsGrid;
    /// <summary>
    /// Refresh time on the realtimeSinceStartup clock in whole seconds, copied from
    /// shopMgr.CountdownTime on a show within the refresh time and on each shop info change.
    /// </summary>
    private long _m_lCountdownTime;

    /// <summary>
    /// Seconds left, computed on the latest frame; _m_lWinShowTime holds the value last drawn, so
    /// the label is rewritten only when the whole-second count changes.
    /// </summary>
    private long _m_lCurLeftTime;
    private long _m_lWinShowTime;

    private WCGMonoTaskFrameCall _m_ftFrameTask;
    /// <summary>
    /// Starts stopped, so the countdown stays idle until a show within the refresh time or the
    /// first shop info update gives it a target time.
    /// </summary>
    private bool _m_bIsStopTime = true;

    /// <summary>
    /// Only stores the prefab location and the shop type; the manager and the grid are set up in
    /// _onWndInitDone.
    /// </summary>
    public WCGGGUIWndShopBar(WCGCommonAssetPathInfo _assetPathInfo, UnityEngine.Transform _parent, EWCGShopType _shopType)
        :base(_parent)
    {
        _m_sAssetPath = _assetPathInfo.assetPath;
        _m_sObjName = _assetPathInfo.wndObjName;
        _m_eShopType = _shopType;
    }

    protected override string _monoAssetPath
    {
        get
        {
            return _m_sAssetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return _m_sObjName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
			return WCGGameResCore.instance;
        }
    }

    protected override UnityEngine.Texture _defaultReplaceTexture
    {
        get
        {
            return WCGGameCommonInfo.instance.obj.defaultTexture;
        }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get
        {
            return WCGGGUITextureCacheMgr.instance;
        }
    }

    protected override void _onShowWnd()
    {
        if(_m_wShopGoodsGrid != null)
        {
            _m_wShopGoodsGrid.showWnd();
        }

        _initUpdateTask();

        WinMsg.RegisterMsg(WinMsgType.ON_LEVEL_UP, _refreshShopGridInfo);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _refreshResourcesChg;

        if(shopMgr != null)
        {
            shopMgr.onShopInfoChg += _onShopInfoUpdate;
            shopMgr.onShopGoodsListChanged += _onShopGoodsListChanged;
            shopMgr.onShopGoodsInfoUpdate += _onShopGoodsInfoUpdate;

            // A refresh time at or before now means the cached list is stale, so the list is
            // requested again and the countdown stays stopped until _onShopInfoUpdate supplies a
            // new time.
            if (shopMgr.CountdownTime <= UnityEngine.Time.realtimeSinceStartup)
            {
                shopMgr.sendReqShopGoodsListInfo();
            }
            else{
                _m_lCountdownTime = shopMgr.CountdownTime;
                _m_bIsStopTime = false;
                // Fills the grid from the cached list at once; an empty cache becomes a new
                // request inside _onShopGoodsListChanged.
                _onShopGoodsListChanged(shopMgr.shopGoodsList);
            }
        }
    }

    protected override void _onHideWnd()
    {
        _discardUpdateTask();
        WinMsg.UnregisterMsg(WinMsgType.ON_LEVEL_UP, _refreshShopGridInfo);
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _refreshResourcesChg;

        if (shopMgr != null)
        {
            // Removing these needs shopMgr, so the window has to be hidden before _onDiscard
            // clears it.
            shopMgr.onShopInfoChg -= _onShopInfoUpdate;
            shopMgr.onShopGoodsListChanged -= _onShopGoodsListChanged;
            shopMgr.onShopGoodsInfoUpdate -= _onShopGoodsInfoUpdate;
        }
    }

    protected override void _onReset()
    {
        if(_m_wShopGoodsGrid != null)
        {
            _m_wShopGoodsGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if(_m_wShopGoodsGrid != null)
        {
            _m_wShopGoodsGrid.discard();
        }
        _m_wShopGoodsGrid = null;
        shopMgr = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        shopMgr = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr(_m_eShopType);
        // Without a manager the grid is never created, so the show, reset and event paths skip all
        // grid work.
        if (shopMgr == null)
        {
            UnityEngine.Debug.LogError("自定义商店配置错误，检查WCGGGUIMonoCustomShopBar脚本的配置");
            return;
        }

        _m_wShopGoodsGrid = new WCGGGUIWndShopGoodsGrid(wnd.monoShopGrid, _m_eShopType);
    }

    public void refreshShopGoodsPrice()
    {
        if(_m_wShopGoodsGrid == null)
        {
            return;
        }
        _m_wShopGoodsGrid.refreshShopGoodsPrice();
    }

    #region timer

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    private void _initUpdateTask()
    {
        // Discarding first keeps one frame task per bar, even across repeated shows.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    private void _update()
    {
        if (_m_bIsStopTime)
        {
            return;
        }

        // Example: CountdownTime 5000 and realtimeSinceStartup 1234.7 give 5000 - 1234 = 3766
        // seconds, drawn as 01:02:46.
        _m_lCurLeftTime = _m_lCountdownTime - (long)UnityEngine.Time.realtimeSinceStartup;

        if (_m_lCurLeftTime <= 0)
        {
            // Stopping before sending means one request per expiry; the countdown restarts only
            // when _onShopInfoUpdate receives a nonzero time.
            _m_bIsStopTime = true;
            if (shopMgr != null)
            {
                shopMgr.sendReqShopGoodsListInfo();
            }
            return;
        }

        if (_m_lWinShowTime != _m_lCurLeftTime)
        {
            _m_lWinShowTime = _m_lCurLeftTime;
            _setCountdownTimeView(_m_lWinShowTime);
        }
    }
    #endregion

    #region event_function

    private void _refreshShopGridInfo(object[] _objs)
    {
        if (null == wnd || !isShow || _m_wShopGoodsGrid == null)
        {
            return;
        }

        _m_wShopGoodsGrid.refreshShopGridInfo();
    }

    private void _onCardChipChanged(params object[] objs)
    {
        if (wnd == null || !isShow || shopMgr == null)
        {
            return;
        }
        // The card id is the third argument, and the (long) unboxing needs it to be a boxed long;
        // cards with no matching goods entry are ignored.
        LANRARIAShopGoodsInfo goods = shopMgr.getShopGoodsInfoByCardId((long)objs[2]);
        if (goods == null)
        {
            return;
        }
        _onShopGoodsInfoUpdate(goods);
    }

    /// <summary>
    /// All three arguments are ignored, so any currency change reprices every goods item.
    /// </summary>
    private void _refreshResourcesChg(EWCGCurrency _resType, long _srcValue, long _value)
    {
        if (null == wnd || !isShow)
        {
            return;
        }

        refreshShopGoodsPrice();
    }
   #endregion

    private void _setCountdownTimeView(long _time)
    {
        // A zero or negative time leaves the last label in place. Hours do not wrap at 24, so
        // 90061 seconds shows as 25:01:01.
        if (null == wnd || _time <= 0)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.countdownTxt, string.Format("{0:D2}:{1:D2}:{2:D2}",
            _time / 3600, (_time % 3600) / 60, _time % 60));
    }

    private void _onShopGoodsListChanged(System.Collections.Generic.List<LANRARIAShopGoodsInfo> _goodsList)
    {
        if (_m_wShopGoodsGrid == null || !isShow)
        {
            return;
        }

        // A null or empty list is treated as missing data and requested again, rather than shown
        // as an empty grid.
        if (_goodsList == null || _goodsList.Count == 0)
        {
            if (shopMgr != null)
            {
                shopMgr.sendReqShopGoodsListInfo();
            }
            return;
        }
        _m_wShopGoodsGrid.refreshGoodsList(_goodsList);
    }

    private void _onShopGoodsInfoUpdate(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (null == wnd || !isShow || _m_wShopGoodsGrid == null || _goodsInfo == null)
        {
            return;
        }
        _m_wShopGoodsGrid.onShopGoodsInfoUpdate(_goodsInfo);
    }

    private void _onShopInfoUpdate(EWCGShopType _shopType)
    {
        if (null == wnd || !isShow || shopMgr == null)
        {
            return;
        }

        // Restarts the countdown from the manager's new refresh time, unless the shop has no
        // countdown (0).
        _m_lCountdownTime = shopMgr.CountdownTime;
        _m_bIsStopTime = (0 == _m_lCountdownTime);
    }
}
