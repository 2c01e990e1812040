/*
 * Runs a shop window on the same prefab type as the main shop, where choosing a tab only changes
 * tab highlighting and shows the guide shop bar. _onWndInitDone wraps each configured tab in a
 * WCGGGUIWndShopTypeTab whose click calls _setSelectTab, builds the unlock-function wrappers,
 * binds the back button and creates a step counter. Each show clears the selection and then picks
 * the first tab. _onReset keeps the tab wrappers for reuse, while _onDiscard discards them and
 * drops both lists, which only _onWndInitDone builds again.
 */
using GarvaFen;

public class WCGGGUIWndDummyShop : _AWCGGGUIBasicWnd<WCGGGUIMonoShop>
{
    /// <summary>
    /// Created when the type is first used; the null check in instance only rebuilds it if the
    /// field has been cleared.
    /// </summary>
    private static WCGGGUIWndDummyShop _g_instance = new WCGGGUIWndDummyShop();

    public static WCGGGUIWndDummyShop instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndDummyShop();
            }

            return _g_instance;
        }
    }

    private System.Collections.Generic.List<WCGGGUIWndBaseUnlockFunction> _m_lUnlockList;
    private System.Collections.Generic.List<WCGGGUIWndShopTypeTab> _m_lShopTabList;

    private ALStepCounter _m_scStep;

    private WCGGGUIWndShopTypeTab _m_wSelectTab;

    public WCGGGUIWndDummyShop()
        : base(EALUIWndLayer.NORMAL)
    {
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

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// Null tab entries are skipped, and the list is set to null afterwards so the null-guarded
    /// show and reset paths do nothing.
    /// </summary>
    protected override void _onDiscard()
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
                wndTab.discard();
            }
            _m_lShopTabList.Clear();
            _m_lShopTabList = null;
        }

        if (_m_scStep != null)
        {
            _m_scStep.resetAll();
        }

        if (_m_lUnlockList != null)
        {
            _m_lUnlockList.Clear();
        }
        _m_lUnlockList = null;
    }

    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// Unlike _onDiscard, the tab wrappers stay in the list and are only reset, so the next show
    /// can reuse them; the unlock list is emptied.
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

        if (_m_scStep != null)
        {
            _m_scStep.resetAll();
        }

        if (_m_lUnlockList != null)
        {
            _m_lUnlockList.Clear();
        }
    }

    protected override void _onShowWnd()
    {
        // Clearing first makes the next call a real change even when the first tab was already
        // selected, so setSelected and the guide shop bar run on every show; otherwise the early
        // return in _setSelectTab would skip them.
        _setSelectTab((WCGGGUIWndShopTypeTab)null);
        // Only the first entry is tried; if it is null, the window shows with no tab selected.
        if (_m_lShopTabList != null && _m_lShopTabList.Count > 0 && _m_lShopTabList[0] != null)
        {
            _setSelectTab(_m_lShopTabList[0].tabType);
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.shopTabList != null)
        {
            // The list stays null when the prefab has no shopTabList, and the show and reset
            // guards then skip it.
            _m_lShopTabList = new System.Collections.Generic.List<WCGGGUIWndShopTypeTab>();

            WCGGGUIWndShopTypeTab wndShopTab = null;
            WCGGGUIShopTabMono monoTab = null;
            for (int i = 0; i < wnd.shopTabList.Count; i++)
            {
                monoTab = wnd.shopTabList[i];
                // Entries with no mono or no monoTab are left out, so list positions can differ
                // from the prefab's order.
                if (monoTab == null || monoTab.monoTab == null)
                {
                    continue;
                }

                wndShopTab = new WCGGGUIWndShopTypeTab(monoTab);
                wndShopTab.clickSelectDelegate += _setSelectTab;
                if (wndShopTab.redTipWnd != null)
                {
                    // Red tips start at zero, and nothing in this window raises them later.
                    wndShopTab.redTipWnd.showRedTipNum(0);
                }
                _m_lShopTabList.Add(wndShopTab);
            }
        }

        _m_lUnlockList = new System.Collections.Generic.List<WCGGGUIWndBaseUnlockFunction>();
        if (wnd.unlockItemList != null)
        {
            for (int i = 0; i < wnd.unlockItemList.Count; i++)
            {
                // A null entry logs an error that points at the unlockItemList configuration and
                // is skipped.
                if (null == wnd.unlockItemList[i])
                {
                    UnityEngine.Debug.LogError("列表里有错误配置,请查看WCGGGUIMonoMain的unlockItemList列表的配置");
                    continue;
                }
                _m_lUnlockList.Add(new WCGGGUIWndBaseUnlockFunction(wnd.unlockItemList[i]));
            }
        }

        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);

        _m_scStep = new ALStepCounter();
    }

    public void updateShopView(EWCGShopType _shopTyp)
    {
        _setSelectTab(_shopTyp);
    }

    /// <summary>
    /// There is no break, so with two tabs of the same type each is selected in turn and the last
    /// one ends up selected.
    /// </summary>
    private void _setSelectTab(EWCGShopType _tabView)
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
            }
        }
    }

    private void _setSelectTab(WCGGGUIWndShopTypeTab _tabItem)
    {
        // Choosing the current tab again does nothing, so a repeated click does not show the guide
        // bar again.
        if (_m_wSelectTab == _tabItem)
        {
            return;
        }

        if (_m_wSelectTab != null)
        {
            _m_wSelectTab.setSelected(false);
        }

        _m_wSelectTab = _tabItem;
        if (_m_wSelectTab != null)
        {
            _m_wSelectTab.setSelected(true);
            WCGGGUIWndGuideShopBar.instance.showWnd();
        }
    }

    #region event_func

    private void _onClickBackBtn(UnityEngine.GameObject _go)
    {
        // Going back uses the UI queue's escape rollback rather than hiding this window directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
    #endregion
}
