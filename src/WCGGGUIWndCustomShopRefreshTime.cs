/*
 * Shows only the refresh countdown for the shop type set on its mono, using the same timing logic
 * as the shop bar but without a goods grid. Show either requests a list when the manager's
 * deadline has passed or starts the per-frame countdown. The frame task writes hh:mm:ss to txtTime
 * once per displayed second and requests a new list at zero, and the manager's shop-info event
 * restarts it. Only that one event is subscribed, and hide removes it together with the frame
 * task.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

/// <summary>
/// 通用商店刷新倒计时
/// </summary>
public class WCGGGUIWndCustomShopRefreshTime : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomShopRefreshTime>
{
    LANRARIACommonShopMgr shopMgr = null;
    private long _m_lCountdownTime;
    private long _m_lCurLeftTime;
    private long _m_lWinShowTime;
    private WCGMonoTaskFrameCall _m_ftFrameTask = null;
    /// <summary>
    /// Starts true so _update stays idle until show finds a future deadline or a shop-info event
    /// arrives; it never clears when no manager was found.
    /// </summary>
    bool _m_bIsStopTime = true;

    public WCGGGUIWndCustomShopRefreshTime(WCGGGUIMonoCustomShopRefreshTime _wnd)
        : base(_wnd)
    {

    }

    protected override void _onShowWnd()
    {
        _initUpdateTask();

        if (shopMgr != null)
        {
            shopMgr.onShopInfoChg += _onShopInfoUpdate;
            if (shopMgr.CountdownTime <= Time.realtimeSinceStartup)
            {
                shopMgr.sendReqShopGoodsListInfo();
            }
            else
            {
                this._m_lCountdownTime = shopMgr.CountdownTime;
                this._m_bIsStopTime = false;
                // Here the list handler only checks that a list exists and requests one when it is
                // empty; it draws nothing.
                _onShopGoodsListChanged(shopMgr.shopGoodsList);
            }
        }
    }

    protected override void _onHideWnd()
    {
        _discardUpdateTask();

        if (shopMgr != null)
        {
            shopMgr.onShopInfoChg -= _onShopInfoUpdate;
        }
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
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
        if (this._m_bIsStopTime)
        {
            return;
        }
        // Example: deadline 1000 and time 909.6, truncated to 909, leave 91 seconds, shown as
        // 00:01:31.
        this._m_lCurLeftTime = this._m_lCountdownTime - (long)Time.realtimeSinceStartup;
        if (this._m_lCurLeftTime <= 0)
        {
            // The flag is set before the request so it is sent once, not every frame, until a
            // shop-info event restarts the timer.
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

    private void _setCountdownTimeView(long _time)
    {
        if (null == this.wnd || _time <= 0)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(this.wnd.txtTime, string.Format("{0:D2}:{1:D2}:{2:D2}", _time / 3600, (_time % 3600) / 60, _time % 60));
    }

    private void _onShopGoodsListChanged(List<LANRARIAShopGoodsInfo> _goodsList)
    {
        if (!this.isShow)
        {
            return;
        }
        if (_goodsList == null || _goodsList.Count == 0)
        {
            if (shopMgr != null)
            {
                shopMgr.sendReqShopGoodsListInfo();
            }
            return;
        }
    }

    private void _onShopInfoUpdate(EWCGShopType _shopType)
    {
        if (null == this.wnd || !this.isShow || shopMgr == null)
        {
            return;
        }
        // A shop-info change restarts the timer, as a show within the refresh time does, unless the
        // shop has no countdown (0); the goods list handler never does.
        this._m_lCountdownTime = shopMgr.CountdownTime;
        this._m_bIsStopTime = (0 == this._m_lCountdownTime);
    }
}
