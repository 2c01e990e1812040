/*
 * Singleton window on the NORMAL layer that hosts the recharge goods grid. Init builds the grid
 * only if the mono provides one. Show subscribes to the recharge manager's goods-update event and
 * shows the grid, and each update is passed to the grid, which refreshes the matching item. Hide
 * removes the subscription, and discard releases the grid.
 */
using GarvaFen;
using UnityEngine;
public class WCGGGUIWndRechargeShopBar : _AWCGGGUIBasicWnd<WCGGGUIMonoRechargeShopBar>
{

    private static WCGGGUIWndRechargeShopBar _g_instance = new WCGGGUIWndRechargeShopBar();

    /// <summary>
    /// 单例
    /// </summary>
    public static WCGGGUIWndRechargeShopBar instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndRechargeShopBar();
            }
            return _g_instance;
        }
    }

    public WCGGGUIWndRechargeShopBar()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    //! 私有变量
    private WCGGGUIWndRechargeShopGoodsGrid _m_wShopGoodsGrid = null;

    /// <summary>
    /// 窗口资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoRechargeShopBar.assetPath; }
    }

    /// <summary>
    /// 对象窗口名称
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoRechargeShopBar.objName; }
    }

    /// <summary>
    /// 资源核心
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    //! 重写父类函数
    protected override void _onDiscard()
    {
        if (null != this._m_wShopGoodsGrid)
        {
            this._m_wShopGoodsGrid.discard();
        }
        this._m_wShopGoodsGrid = null;
    }

    protected override void _onHideWnd()
    {
        // Paired with the += in _onShowWnd; without it a second show would add the handler again
        // and each update would be applied twice.
        WCGSingleton<LANRARIARechargeShopMgr>.instance.onGoodsInfoUpdate -= this._onGoodsInfoUpdate;
    }

    protected override void _onReset()
    {
        if (null != this._m_wShopGoodsGrid)
        {
            this._m_wShopGoodsGrid.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        WCGSingleton<LANRARIARechargeShopMgr>.instance.onGoodsInfoUpdate += this._onGoodsInfoUpdate;
        if (null != this._m_wShopGoodsGrid)
        {
            this._m_wShopGoodsGrid.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }
        if (null != this.wnd.monoShopGoodsGrid)
        {
            // With no grid mono the field stays null, and the show and update paths skip all grid
            // work.
            this._m_wShopGoodsGrid = new WCGGGUIWndRechargeShopGoodsGrid(this.wnd.monoShopGoodsGrid);
        }
    }

    //! 调用
    private void _onGoodsInfoUpdate(LANRARIARechargeGoodsInfo _goodsInfo)
    {
        // Updates that arrive before init, or for a window without a grid, are dropped.
        if (null == this.wnd || null == _goodsInfo || null == this._m_wShopGoodsGrid)
        {
            return;
        }
        this._m_wShopGoodsGrid.refreshWidnow(_goodsInfo);
    }
}
