/*
 * Drives a shop panel for the shop type set on its mono. At init it looks up that shop's manager
 * and builds the goods grid. On show it subscribes to level-up, card-chip, resource and
 * shop-manager events, then either requests a new goods list or, if the refresh deadline is still
 * ahead, renders the cached list and starts the countdown. A per-frame task counts down to the
 * manager's deadline, draws it as hh:mm:ss and requests a fresh list at zero; a later shop-info
 * event restarts it. Hide undoes the subscriptions made by show.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

#region design pattern
// 设计模式：类似组合模式
// 父窗口:WCGGGUIWndCustomShopBar
// 子窗口数组:List<WCGGGUIWndShopGoodsItem>
#endregion

/// <summary>
/// 通用商店界面
/// </summary>
public class WCGGGUIWndCustomShopBar : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomShopBar>
{
    /// <summary>
    /// Resolved in _onWndInitDone and left null when the mono's shop type has no manager; the grid
    /// then stays null too, and the shop handlers below return early.
    /// </summary>
    LANRARIACommonShopMgr shopMgr = null;
    WCGGGUIWndShopGoodsGrid _m_wShopGoodsGrid;
    /// <summary>
    /// Deadline copied from the manager, on the same seconds-since-startup scale as
    /// Time.realtimeSinceStartup.
    /// </summary>
    private long _m_lCountdownTime;
    private long _m_lCurLeftTime;
    /// <summary>
    /// Last whole-second value written to the label, so the text is set only when the displayed
    /// second changes rather than every frame.
    /// </summary>
    private long _m_lWinShowTime;
    private WCGMonoTaskFrameCall _m_ftFrameTask = null;
    /// <summary>
    /// Starts true so _update does nothing until a show within the refresh time or the first
    /// shop-info event supplies a countdown target.
    /// </summary>
    bool _m_bIsStopTime = true;

    public WCGGGUIWndCustomShopBar(WCGGGUIMonoCustomShopBar _wnd)
        : base(_wnd)
    {

    }

    protected override void _onShowWnd()
    {
        if (this._m_wShopGoodsGrid != null)
        {
            this._m_wShopGoodsGrid.showWnd();
        }
        // _initUpdateTask discards any previous frame task first, so a second show does not leave
        // two tasks running.
        _initUpdateTask();

        WinMsg.RegisterMsg(WinMsgType.ON_LEVEL_UP, _refreshShopGridInfo);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);

        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _refreshResourcesChg;
        if (shopMgr != null)
        {
            shopMgr.onShopInfoChg += _onShopInfoUpdate;
            shopMgr.onShopGoodsListChanged += _onShopGoodsListChanged;
            shopMgr.onShopGoodsInfoUpdate += _onShopGoodsInfoUpdate;
            // A deadline at or before now means the cached list is stale: a new one is requested
            // and the timer stays stopped until the shop-info event arrives.
            if(shopMgr.CountdownTime <= Time.realtimeSinceStartup)
            {
                shopMgr.sendReqShopGoodsListInfo();
            }
            else
            {
                this._m_lCountdownTime = shopMgr.CountdownTime;
                this._m_bIsStopTime = false;
                _onShopGoodsListChanged(shopMgr.shopGoodsList);
            }
        }
    }

    protected override void _onHideWnd()
    {
        // Each += in _onShowWnd needs its -= here, since a C# delegate accepts the same handler
        // twice and would then call it twice per event on the next show.
        _discardUpdateTask();

        WinMsg.UnregisterMsg(WinMsgType.ON_LEVEL_UP, _refreshShopGridInfo);
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);

        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _refreshResourcesChg;
        if (shopMgr != null)
        {
            shopMgr.onShopInfoChg -= _onShopInfoUpdate;
            shopMgr.onShopGoodsListChanged -= _onShopGoodsListChanged;
            shopMgr.onShopGoodsInfoUpdate -= _onShopGoodsInfoUpdate;
        }
    }

    protected override void _onReset()
    {
        if (this._m_wShopGoodsGrid != null)
        {
            this._m_wShopGoodsGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (this._m_wShopGoodsGrid != null)
        {
            this._m_wShopGoodsGrid.discard();
        }
        this._m_wShopGoodsGrid = null;
        shopMgr = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }
        shopMgr = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr(this.wnd.shopType);
        if (null == shopMgr)
        {
            Debug.LogError("自定义商店配置错误，检查WCGGGUIMonoCustomShopBar脚本的配置");
            return;
        }
        this._m_wShopGoodsGrid = new WCGGGUIWndShopGoodsGrid(this.wnd.monoShopGrid, this.wnd.shopType);
    }
    /// <summary>
    /// 刷新商店物品价格
    /// 用于玩家在商店界面时，如果发生了资源数目的变更调用
    /// </summary>
    public void refreshShopGoodsPrice()
    {
        if (this._m_wShopGoodsGrid == null)
        {
            return;
        }
        this._m_wShopGoodsGrid.refreshShopGoodsPrice();
    }

    #region task

    private void _discardUpdateTask()
    {
        if (this._m_ftFrameTask != null)
        {
            this._m_ftFrameTask.discard();
        }
        this._m_ftFrameTask = null;
    }

    private void _initUpdateTask()
    {
        this._discardUpdateTask();
        this._m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    private void _update()
    {
        if(this._m_bIsStopTime)
        {
            return;
        }
        // Example: deadline 5000 and realtimeSinceStartup 1338.7, truncated to 1338, leave 3662
        // seconds.
        this._m_lCurLeftTime = this._m_lCountdownTime - (long)Time.realtimeSinceStartup;
        if (this._m_lCurLeftTime <= 0)
        {
            // The flag is set before the request so the request goes out once, not every frame,
            // while the reply is pending.
            this._m_bIsStopTime = true;
            if (shopMgr != null)
            {
                shopMgr.sendReqShopGoodsListInfo();
            }
            return;
        }
        if (this._m_lWinShowTime != this._m_lCurLeftTime)
        {
            this._m_lWinShowTime = this._m_lCurLeftTime;
            this._setCountdownTimeView(this._m_lWinShowTime);
        }
    }
    #endregion

    private void _refreshShopGridInfo(params object[] _objs)
    {
        if (null == this.wnd || !this.isShow || this._m_wShopGoodsGrid == null)
        {
            return;
        }
        this._m_wShopGoodsGrid.refreshShopGridInfo();
    }

    private void _onCardChipChanged(params object[] objs)
    {
        if (this.wnd == null || !this.isShow)
        {
            return;
        }
        if (this.shopMgr == null)
        {
            return;
        }
        // The card id is read from the third message argument; a card with no goods in this shop
        // is ignored.
        LANRARIAShopGoodsInfo gInfo = this.shopMgr.getShopGoodsInfoByCardId((long)objs[2]);
        if (gInfo == null)
        {
            return;
        }
        this._onShopGoodsInfoUpdate(gInfo);
    }

    private void _refreshResourcesChg(EWCGCurrency _resType, long _srcValue, long _value)
    {
        if (null == this.wnd || !this.isShow)
        {
            return;
        }
        this.refreshShopGoodsPrice();
    }

    private void _setCountdownTimeView(long _time)
    {
        if (null == this.wnd || _time <= 0)
        {
            return;
        }
        // 3662 seconds gives 3662/3600 = 1 hour, 62/60 = 1 minute and 3662%60 = 2 seconds, shown
        // as "01:01:02"; hours are not wrapped, so 360000 seconds shows "100" hours.
        ALUGUICommon.setLabelTxt(this.wnd.countdownTxt, string.Format("{0:D2}:{1:D2}:{2:D2}", _time / 3600, (_time % 3600) / 60, _time % 60));
    }

    private void _onShopGoodsListChanged(List<LANRARIAShopGoodsInfo> _goodsList)
    {
        if (this._m_wShopGoodsGrid == null || !this.isShow)
        {
            return;
        }
        // An empty or missing list is treated as not loaded yet and triggers a request instead of
        // clearing the grid.
        if(_goodsList == null || _goodsList.Count == 0)
        {
            if (shopMgr != null)
            {
                shopMgr.sendReqShopGoodsListInfo();
            }
            return;
        }
        this._m_wShopGoodsGrid.refreshGoodsList(_goodsList);
    }

    private void _onShopGoodsInfoUpdate(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (null == this.wnd || !this.isShow || this._m_wShopGoodsGrid == null || _goodsInfo == null)
        {
            return;
        }
        this._m_wShopGoodsGrid.onShopGoodsInfoUpdate(_goodsInfo);
    }

    private void _onShopInfoUpdate(EWCGShopType _shopType)
    {
        if (null == this.wnd || !this.isShow || shopMgr == null)
        {
            return;
        }
        // Copies the new deadline and restarts the countdown, as a show within the refresh time
        // does, unless the shop has no countdown (0).
        this._m_lCountdownTime = shopMgr.CountdownTime;
        this._m_bIsStopTime = (0 == this._m_lCountdownTime);
    }
}
