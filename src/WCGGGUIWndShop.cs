/// <summary>
/// Runs the main shop window as a list of tab wrappers with one selected tab at a time. Each tab
/// either switches a view in the shared shop addition scene or carries its own loaded shop bar.
/// _onWndInitDone builds the fixed and loaded tabs plus the unlock wrappers, and every tab click
/// goes to _setSelectTab. While the window is shown, the daily, silver, gift and summon shop
/// managers push info changes to _onShowhopRedTip so that tab red tips follow their flash flags;
/// hiding detaches them. showWnd(type, id) is the entry point that also picks a tab.
/// </summary>
public class WCGGGUIWndShop : _AWCGGGUIBasicWnd<WCGGGUIMonoShop>
{
    /// <summary>
    /// Created when the type is first used; the null check in instance only rebuilds it if the
    /// field has been cleared.
    /// </summary>
    private static WCGGGUIWndShop _g_instance = new WCGGGUIWndShop();

    public static WCGGGUIWndShop instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndShop();
            }

            return _g_instance;
        }
    }

    private System.Collections.Generic.List<WCGGGUIWndBaseUnlockFunction> _m_lUnlockList;
    private System.Collections.Generic.List<WCGGGUIWndShopTypeTab> _m_lShopTabList;

    private WCGGGUIWndShopTypeTab _m_wSelectTab;

    /// <summary>
    /// Caller-supplied id kept by showWnd(type, id) and read back through showSerializeId; this
    /// class makes no other use of it.
    /// </summary>
    private long _m_lSerializeId;

    public WCGGGUIWndShop()
        : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    public long showSerializeId
    {
        get
        {
            return _m_lSerializeId;
        }
    }

    public EWCGShopType shopType
    {
        get
        {
            // NONE when no tab is selected, for example straight after _onShowWnd clears the
            // selection.
            return _m_wSelectTab != null ? _m_wSelectTab.tabType : EWCGShopType.NONE;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoShop.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoShop.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        // Pending payments are checked each time the shop opens.
        WCGSingleton<WCGSDKAPIPayMgr>.instance.checkPay();

        // Every show adds these four handlers and _onHideWnd removes them; the pair must stay
        // matched, or each show would add one more call per info change.
        LANRARIADailyShopMgr.instance.onShopInfoChg += _onShowhopRedTip;
        LANRARIASilverShopMgr.instance.onShopInfoChg += _onShowhopRedTip;
        LANRARIAGiftShopMgr.instance.onShopInfoChg += _onShowhopRedTip;
        LANRARIASummonShopMgr.instance.onShopInfoChg += _onShowhopRedTip;
        // Red tips are refreshed for every tab because changes made while the window was hidden
        // were not delivered to it.
        _showShopTabRedTip();
        // The selection is cleared so that the next tab choice always counts as a change.
        _setSelectTab(null);
    }

    protected override void _onHideWnd()
    {
        LANRARIADailyShopMgr.instance.onShopInfoChg -= _onShowhopRedTip;
        LANRARIASilverShopMgr.instance.onShopInfoChg -= _onShowhopRedTip;
        LANRARIAGiftShopMgr.instance.onShopInfoChg -= _onShowhopRedTip;
        LANRARIASummonShopMgr.instance.onShopInfoChg -= _onShowhopRedTip;
    }

    /// <summary>
    /// Tab wrappers are kept and only reset; the unlock list is emptied, and only _onWndInitDone
    /// fills it.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_lShopTabList != null)
        {
            WCGGGUIWndShopTypeTab wndTab = null;
            for (int i = 0; i < _m_lShopTabList.Count; i++)
            {
                wndTab = _m_lShopTabList[i];
                if (wndTab == null)
                {
                    continue;
                }
                wndTab.resetWnd();
            }
        }

        if (_m_lUnlockList != null)
        {
            _m_lUnlockList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if(_m_lShopTabList != null)
        {
            WCGGGUIWndShopTypeTab wndTab = null;
            for(int i=0; i<_m_lShopTabList.Count; i++)
            {
                wndTab = _m_lShopTabList[i];
                if(wndTab == null)
                {
                    continue;
                }
                wndTab.discard();
            }
            _m_lShopTabList.Clear();
            _m_lShopTabList = null;
        }

        if (_m_lUnlockList != null)
        {
            _m_lUnlockList.Clear();
        }
        _m_lUnlockList = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Always created once the prefab is loaded, because setSelectTab, _showShopTabRedTip and
        // the tab lookups walk it without a null check.
        _m_lShopTabList = new System.Collections.Generic.List<WCGGGUIWndShopTypeTab>();

        WCGGGUIWndShopTypeTab wndShopTab = null;

        if (wnd.shopTabList != null)
        {
            WCGGGUIShopTabMono monoTab = null;
            for (int i = 0; i < wnd.shopTabList.Count; i++)
            {
                monoTab = wnd.shopTabList[i];
                if (monoTab == null || monoTab.monoTab == null)
                {
                    continue;
                }

                wndShopTab = new WCGGGUIWndShopTypeTab(monoTab);
                // When the GF_RECHARGESHOP function is switched off, a recharge tab is built and
                // discarded at once, so it never joins the list or gets a click handler.
                if (monoTab.type == EWCGShopType.RECHARGE && !WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(EWCGPHPGameFunctionId.GF_RECHARGESHOP)){
                    wndShopTab.discard();
                    wndShopTab = null;
                }
                else{
                    wndShopTab.clickSelectDelegate += _setSelectTab;
                    _m_lShopTabList.Add(wndShopTab);
                }
            }
        }

        // Loaded tabs are added after the fixed ones; each gets its asset path info and
        // loadedShopBarParent as the parent for the shop bar it loads.
        if(wnd.shopTabDataList != null)
        {
            WCGGGUIShopTabLoadInfoMono monoTab = null;
            for (int i = 0; i < wnd.shopTabDataList.Count; i++)
            {
                monoTab = wnd.shopTabDataList[i];
                if (monoTab == null || monoTab.monoTab == null)
                {
                    continue;
                }

                wndShopTab = new WCGGGUIWndShopTypeTab(monoTab, monoTab.assetPathInfo, wnd.loadedShopBarParent);
                wndShopTab.clickSelectDelegate += _setSelectTab;
                _m_lShopTabList.Add(wndShopTab);
            }
        }

        _m_lUnlockList = new System.Collections.Generic.List<WCGGGUIWndBaseUnlockFunction>();
        if (wnd.unlockItemList != null)
        {
            for (int i = 0; i < wnd.unlockItemList.Count; i++)
            {
                if (null == wnd.unlockItemList[i])
                {
                    UnityEngine.Debug.LogError("列表里有错误配置,请查看WCGGGUIMonoMain的unlockItemList列表的配置");
                    continue;
                }
                _m_lUnlockList.Add(new WCGGGUIWndBaseUnlockFunction(wnd.unlockItemList[i]));
            }
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);
    }

    /// <summary>
    /// The id is stored before showWnd() so it can already be read during the show; the tab is
    /// chosen afterwards because _onShowWnd clears the selection.
    /// </summary>
    public void showWnd(EWCGShopType _shopTyp, long _showSerializeId)
    {
        _m_lSerializeId = _showSerializeId;
        showWnd();
        setSelectTab(_shopTyp);
    }

    /// <summary>
    /// Selects the first tab of the given type in list order, fixed tabs before loaded ones; a type
    /// with no tab leaves the current selection unchanged.
    /// </summary>
    public void setSelectTab(EWCGShopType _tabView)
    {
        WCGGGUIWndShopTypeTab tab = null;
        for (int i = 0; i < _m_lShopTabList.Count; i++)
        {
            tab = _m_lShopTabList[i];
            if (tab == null)
            {
                continue;
            }

            if (tab.tabType == _tabView)
            {
                _setSelectTab(tab);
                break;
            }
        }
    }

    /// <summary>
    /// The screen rect of the first tab of the shop type, for tutorial notices; false with an empty
    /// rect when the window has no such tab.
    /// </summary>
    public bool getUIRectWithShopType(EWCGShopType _shopType, out UnityEngine.Rect _rect)
    {
        if (_m_lShopTabList != null)
        {
            WCGGGUIWndShopTypeTab tab = null;
            for (int i = 0; i < _m_lShopTabList.Count; i++)
            {
                tab = _m_lShopTabList[i];
                if (tab != null && tab.tabType == _shopType)
                {
                    return tab.getUIRect(out _rect);
                }
            }
        }
        _rect = new UnityEngine.Rect();
        return false;
    }

    /// <summary>
    /// Each tab with a red tip shows 1 when the shop manager for its type has the flash icon flag
    /// and 0 otherwise; tabs whose type has no manager keep their current tip.
    /// </summary>
    private void _showShopTabRedTip()
    {
        WCGGGUIWndShopTypeTab tab = null;
        LANRARIACommonShopMgr csm = null;
        for (int i = 0; i < _m_lShopTabList.Count; i++)
        {
            tab = _m_lShopTabList[i];
            if (tab == null || tab.redTipWnd == null)
            {
                continue;
            }

            csm = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr(tab.tabType);
            if (csm == null)
            {
                continue;
            }
            tab.redTipWnd.showRedTipNum(csm.IsHaveFlashIcon ? 1 : 0);
        }
    }

    private WCGGGUIWndShopTypeTab _getShopTabWnd(EWCGShopType _tabView)
    {
        WCGGGUIWndShopTypeTab tab = null;
        for (int i = 0; i < _m_lShopTabList.Count; i++)
        {
            tab = _m_lShopTabList[i];
            if (tab == null)
            {
                continue;
            }

            if (tab.tabType == _tabView)
            {
                return tab;
            }
        }
        return null;
    }

    private void _setSelectTab(WCGGGUIWndShopTypeTab _tabItem)
    {
        if (_m_wSelectTab == _tabItem)
        {
            return;
        }

        if (_m_wSelectTab != null)
        {
            _m_wSelectTab.setSelected(false);
        }

        _m_wSelectTab = _tabItem;
        // Passing null only deselects the current tab and leaves the addition scene as it is.
        if (_m_wSelectTab != null)
        {
            _m_wSelectTab.setSelected(true);
            // A tab with its own loaded shop bar hides every view in the shop addition scene, and
            // any other tab switches that scene to the view for its type.
            if (_m_wSelectTab.isLoadShop)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.hideAllShop();
            }
            else {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.switchShopView(_m_wSelectTab.tabType);
            }
        }
    }

    /// <summary>
    /// Updates the red tip of the first tab of the changed type the same way _showShopTabRedTip
    /// does; types with no tab, no red tip or no manager are ignored.
    /// </summary>
    private void _onShowhopRedTip(EWCGShopType _shopType)
    {
        WCGGGUIWndShopTypeTab tab = _getShopTabWnd(_shopType);

        if(tab == null || tab.redTipWnd == null)
        {
            return;
        }

        LANRARIACommonShopMgr csm = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr(_shopType);
        if (csm == null)
        {
            return;
        }
        tab.redTipWnd.showRedTipNum(csm.IsHaveFlashIcon ? 1 : 0);
    }

    #region event_func

    /// <summary>
    /// Going back uses the UI queue's escape rollback rather than hiding this window directly.
    /// </summary>
    private void _onClickBackBtn(UnityEngine.GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
    #endregion

    private WCGGGUIWndShopTypeTab _getShopTypeTab(EWCGShopType _shopType)
    {
        WCGGGUIWndShopTypeTab tab = null;
        for(int i=0; i<_m_lShopTabList.Count; i++)
        {
            tab = _m_lShopTabList[i];
            if(tab == null)
            {
                continue;
            }
            if (tab.tabType == _shopType)
            {
                return tab;
            }
        }
        return null;
    }
}
