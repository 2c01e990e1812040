/*
 * Container window that lays out one item window per recharge-channel goods entry. On show it
 * registers for activity updates, resets the recharge CD manager and rebuilds the item list,
 * reusing existing item windows by index and hiding any surplus. Single-goods updates go to the
 * shown item with the same game goods id. Activity updates make every item reload its state tags.
 * A click on an item calls confirmBuy unless the goods is sold out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndRechargeShopGoodsGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoRechargeShopGoodsItem, WCGGGUIMonoRechargeShopGoodsGrid, WCGGGUIWndRechargeShopGoodsItem>
{
    List<WCGGGUIWndRechargeShopGoodsItem> _m_lGoodsItemWndList;
    public WCGGGUIWndRechargeShopGoodsGrid(WCGGGUIMonoRechargeShopGoodsGrid _containerMono)
        : base(_containerMono)
    {

    }

    protected override WCGGGUIWndRechargeShopGoodsItem _createItemWnd(WCGGGUIMonoRechargeShopGoodsItem _itemMono)
    {
        return new WCGGGUIWndRechargeShopGoodsItem(_itemMono);
    }

    protected override void _onDiscard()
    {
        this._m_lGoodsItemWndList = null;
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, this._onActivityUpdate);
    }

    protected override void _onReset()
    {
        
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, this._onActivityUpdate);
        WCGSingleton<LANRARIARechargeCDMgr>.instance.resetRechargeCD();
        this._refreshWidnow();
    }

    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }
        // Created here and cleared in _onDiscard, so _refreshWidnow and _getGoodsItemWnd rely on
        // init having run first.
        this._m_lGoodsItemWndList = new List<WCGGGUIWndRechargeShopGoodsItem>();
    }

    private void _onActivityUpdate(params object[] _objs)
    {
        if (null == this.wnd)
        {
            return;
        }
        if (null != this._m_lGoodsItemWndList)
        {
            for (int index = 0; index < this._m_lGoodsItemWndList.Count; index++)
            {
                this._m_lGoodsItemWndList[index].refreshAllState();
            }
        }
    }

    private void _refreshWidnow()
    {
        if (null == this.wnd)
        {
            return;
        }
        List<LANRARIARechargeGoodsInfo> goodsInfoList = WCGSingleton<LANRARIARechargeShopMgr>.instance.getGoodsListBuyChannel(EWCGRechargeGoodsChannelType.RECHARGE);
        WCGGGUIWndRechargeShopGoodsItem itemWnd = null;
        LANRARIARechargeGoodsInfo goodsInfo = null;

        // Counts the items actually filled, so the loop after this one hides exactly the windows
        // beyond it; for example, 3 existing windows and 5 goods create 2 new ones, and a later
        // list of 2 goods hides windows 2 to 4.
        int curActiveIndex = 0;
        for (int index = 0; index < goodsInfoList.Count; index++)
        {
            goodsInfo = goodsInfoList[index];

            if (index >= this._m_lGoodsItemWndList.Count)
            {
                itemWnd = this.addItemWnd();
                if (null == itemWnd)
                {
                    // A failed addItemWnd skips that goods entry without counting it.
                    continue;
                }
                this._m_lGoodsItemWndList.Add(itemWnd);
                // The click handler is attached only when a window is created, so reused windows
                // are not subscribed twice.
                itemWnd.onClickGoodsItem += this._onClickGoodsItem;
            }
            else
            {
                itemWnd = this._m_lGoodsItemWndList[index];
            }
            itemWnd.showWnd();
            itemWnd.setGoodsInfo(goodsInfo);
            curActiveIndex++;
        }
        for (int index = curActiveIndex; index < this._m_lGoodsItemWndList.Count; index++)
        {
            this._m_lGoodsItemWndList[index].hideWnd();
        }
    }
    /// <summary>
    /// 更新指定物品到产品ID对应的UI中
    /// </summary>
    public void refreshWidnow(LANRARIARechargeGoodsInfo _goodInfo)
    {
        if (null == _goodInfo)
        {
            return;
        }
        WCGGGUIWndRechargeShopGoodsItem goodsWnd = this._getGoodsItemWnd(_goodInfo);
        if (goodsWnd != null)
        {
            goodsWnd.setGoodsInfo(_goodInfo);
        }
    }

    /// <summary>
    /// 根据物品信息获取物品的面板信息
    /// </summary>
    private WCGGGUIWndRechargeShopGoodsItem _getGoodsItemWnd(LANRARIARechargeGoodsInfo _goodInfo)
    {

        WCGGGUIWndRechargeShopGoodsItem itemWnd = null;
        for (int index = 0; index < this._m_lGoodsItemWndList.Count; index++)
        {
            itemWnd = this._m_lGoodsItemWndList[index];
            // Hidden surplus windows still hold their last goods info, so they are skipped and an
            // entry that is no longer listed is not updated.
            if (null == itemWnd || !itemWnd.isShow)
            {
                continue;
            }
            if (itemWnd.gameGoodsId == _goodInfo.gameGoodsId)
            {
                return itemWnd;
            }
        }
        return null;
    }

    private void _onClickGoodsItem(LANRARIARechargeGoodsInfo _goodsInfo)
    {
        // Sold-out goods do nothing on click; otherwise the purchase is handed to the goods config
        // with a null argument.
        if (null == _goodsInfo || _goodsInfo.isSoldOut)
        {
            return;
        }
        _goodsInfo.goodsInfoCfg.confirmBuy(null);
    }
}
