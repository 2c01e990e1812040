/*
 * A singleton window for the summon shop bar. On init it creates a goods grid for the SUMMON shop
 * type. While shown, it listens to level-up, card chip, player resource and summon shop manager
 * events and passes each one to that grid. On show it asks the server for a fresh goods list if
 * the shop's countdown has passed; otherwise it fills the grid from the cached list. The grid is
 * refilled whenever the manager raises onShopGoodsListChanged.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;


public class WCGGGUIWndSummonShopBar : _AWCGGGUIBasicWnd<WCGGGUIMonoSummonShopBar>
{
    private WCGGGUIWndSummonShopGoodsGrid _m_wShopGoodsGrid = null;

    public WCGGGUIWndSummonShopBar() : base(EALUIWndLayer.NORMAL)
    {
        
    }

    public static WCGGGUIWndSummonShopBar instance
    {
        get
        {
            // The static field initializer already creates an instance, so this branch runs only
            // if the field is null.
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndSummonShopBar();
            }

            return _g_instance;
        }
    }
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoSummonShopBar.assetPath;
        }
    }
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoSummonShopBar.objName;
        }
    }
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        // Every subscription added here is removed in _onHideWnd. Keep the two lists matching so
        // handlers do not fire after hide or get added twice across shows.
        WinMsg.RegisterMsg(WinMsgType.ON_LEVEL_UP, _refreshShopGridInfo);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);

        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _refreshResourcesChg;

        LANRARIASummonShopMgr.instance.onShopGoodsListChanged += _onShopGoodsListChanged;
        LANRARIASummonShopMgr.instance.onShopGoodsInfoUpdate += _onShopGoodsInfoUpdate;

        // CountdownTime is compared against Time.realtimeSinceStartup. For example, a
        // CountdownTime of 120 reuses the cached list until 120 seconds after startup, and after
        // that each show sends a request.
        if (LANRARIASummonShopMgr.instance.CountdownTime <= Time.realtimeSinceStartup)
        {
            LANRARIASummonShopMgr.instance.sendReqShopGoodsListInfo();
        }
        else
        {
            _onShopGoodsListChanged(LANRARIASummonShopMgr.instance.shopGoodsList);
        }
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_LEVEL_UP, _refreshShopGridInfo);
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);

        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _refreshResourcesChg;

        LANRARIASummonShopMgr.instance.onShopGoodsListChanged -= _onShopGoodsListChanged;
        LANRARIASummonShopMgr.instance.onShopGoodsInfoUpdate -= _onShopGoodsInfoUpdate;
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
        if (_m_wShopGoodsGrid != null)
        {
            _m_wShopGoodsGrid.discard();
        }
        _m_wShopGoodsGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        _m_wShopGoodsGrid = new WCGGGUIWndSummonShopGoodsGrid(wnd.monoShopGrid, EWCGShopType.SUMMON);
    }

    protected void _onShopGoodsInfoUpdate(LANRARIAShopGoodsInfo _goodsInfo)
    {
        // Updates arriving before init or after discard are dropped, because the grid is null
        // then.
        if (_m_wShopGoodsGrid == null || _goodsInfo == null)
        {
            return;
        }
        _m_wShopGoodsGrid.onShopGoodsInfoUpdate(_goodsInfo);
    }

    protected void _refreshShopGridInfo(params object[] _objs)
    {
        if(_m_wShopGoodsGrid == null)
        {
            return;
        }
        _m_wShopGoodsGrid.refreshShopGridInfo();
    }

    protected void _onCardChipChanged(params object[] objs)
    {
        // The card id is read from argument index 2 and cast to long, so the message must carry at
        // least three arguments with a boxed long at that index. A card with no matching summon
        // goods is ignored.
        LANRARIAShopGoodsInfo goodsInfo = LANRARIASummonShopMgr.instance.getShopGoodsInfoByCardId((long)objs[2]);
        if (goodsInfo == null)
        {
            return;
        }
        _onShopGoodsInfoUpdate(goodsInfo);
    }

    protected void _onShopGoodsListChanged(List<LANRARIAShopGoodsInfo> _goodsList)
    {
        if(_m_wShopGoodsGrid == null)
        {
            return;
        }

        // A null or empty list sends a new request instead of clearing the grid; the grid keeps
        // its previous contents until a non-empty list arrives.
        if (_goodsList == null || _goodsList.Count == 0)
        {
            LANRARIASummonShopMgr.instance.sendReqShopGoodsListInfo();
            return;
        }

        _m_wShopGoodsGrid.refreshGoodsList(_goodsList);
    }

    private void _refreshResourcesChg(EWCGCurrency _resType, long _srcValue, long _value)
    {
        if(null == wnd)
        {
            return;
        }
        
        // Any resource change refreshes every goods price in the grid, whatever the currency type
        // or values.
        refreshShopGoodsPrice();
    }

    public void refreshShopGoodsPrice()
    {
        if(null == _m_wShopGoodsGrid)
            return;
        _m_wShopGoodsGrid.refreshShopGoodsPrice();
    }

    private static WCGGGUIWndSummonShopBar _g_instance = new WCGGGUIWndSummonShopBar();
}
