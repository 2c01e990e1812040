/*
 * A singleton window on the normal layer. It wraps each configured tab mono in a tab item whose
 * click reports back to _onSetSelectTab, and each currency entry in a player resource item.
 * showWnd(tab, id) stores the serial id and shows the window, and _onShowWnd clears any earlier
 * selection and draws the currencies. It then selects the tab, which tells the join guild scene to
 * switch its view. While the window is shown, the currency counts follow the resource manager's
 * change event.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Frame of the guild join screen for players without a guild: the join, create and search tabs,
/// the player's currencies and the return button. Each showing keeps the join scene's serial id,
/// so the scene can drop tab switches of an earlier showing. Once the player belongs to a guild
/// (joined or created), the screen makes way for the guild info scene.
/// </summary>
public class WCGGGUIWndGuild : _AWCGGGUIBasicWnd<WCGGGUIMonoGuild>
{
    //Tab项
    public class WCGGGUIWndGuildTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
    {
        private EWCGGuildTabView _m_eTabType;
        /// <summary>
        /// The window sets this to _onSetSelectTab. It is cleared on discard so that the item holds
        /// no reference back to the window.
        /// </summary>
        public System.Action<WCGGGUIWndGuildTab> clickSelectDelegate;

        public WCGGGUIWndGuildTab(WCGGGUIMonoCommonToggle _wnd, EWCGGuildTabView _tabType) : base(_wnd)
        {
            _m_eTabType = _tabType;
        }

        public EWCGGuildTabView tabType { get { return _m_eTabType; } }

        protected override void _onDiscard()
        {
            base._onDiscard();
            clickSelectDelegate = null;
        }

        /// <summary>
        /// The tab does not select itself; the window decides and calls setSelected.
        /// </summary>
        protected override void _onClickSelectButton(GameObject _go)
        {
            if (null != clickSelectDelegate) clickSelectDelegate(this);
        }
    }

    private static WCGGGUIWndGuild _g_instance = new WCGGGUIWndGuild();

    private List<WCGGGUIWndGuildTab> _m_lTabList;
    /// <summary>
    /// The selected tab item, or null. It is compared by reference, so selecting the same tab twice
    /// does nothing.
    /// </summary>
    private WCGGGUIWndGuildTab _m_wSelectTabView;
    private List<WCGGGUIWndCommonPlayerResItem> _m_wPlayerResList;
    /// <summary>
    /// The serial id passed by whoever opens the window; it is read back through showSerializeId.
    /// </summary>
    private long _m_lShowSerializeId;

    protected WCGGGUIWndGuild() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndGuild instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuild();
            }
            return _g_instance;
        }
    }

    public long showSerializeId
    {
        get { return _m_lShowSerializeId; }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGuild.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGuild.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    //自定义接口
    public void showWnd(EWCGGuildTabView _guildTab, long _showSerializeId)
    {
        // Stored first, so the id is already in place when the tab switch reaches the join scene.
        _m_lShowSerializeId = _showSerializeId;
        showWnd();
        // This must come after showWnd, because _onShowWnd clears the selection and would undo a
        // selection made earlier.
        _setSelectTab(_guildTab);
    }

    protected override void _onShowWnd()
    {
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResCountChange;

        // The tab is chosen again by showWnd, which switches the tab view.
        if (null != _m_wSelectTabView)
        {
            // Clearing the selection means _onSetSelectTab never finds the requested tab already
            // selected, so the scene is switched again even to the tab shown last time.
            _m_wSelectTabView.setSelected(false);
            _m_wSelectTabView = null;
        }

        _showPlayerRes();
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResCountChange;
    }

    protected override void _onReset()
    {
        if (null != _m_lTabList)
        {
            for (int i = 0; i < _m_lTabList.Count; ++i)
            {
                _m_lTabList[i].resetWnd();
            }
        }
        // The tab items are reset but kept; only the selection is forgotten.
        _m_wSelectTabView = null;

        if (null != _m_wPlayerResList)
        {
            for (int i = 0; i < _m_wPlayerResList.Count; ++i)
            {
                _m_wPlayerResList[i].resetWnd();
            }
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_lTabList)
        {
            for (int i = 0; i < _m_lTabList.Count; ++i)
            {
                _m_lTabList[i].discard();
            }
            _m_lTabList.Clear();
            _m_lTabList = null;
        }
        _m_wSelectTabView = null;

        if (null != _m_wPlayerResList)
        {
            for (int i = 0; i < _m_wPlayerResList.Count; ++i)
            {
                _m_wPlayerResList[i].discard();
            }
            _m_wPlayerResList.Clear();
            _m_wPlayerResList = null;
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        _m_lTabList = new List<WCGGGUIWndGuildTab>();
        if (null != wnd.monoTabList)
        {
            WCGGGUIGuildTabMono _mono = null;
            WCGGGUIWndGuildTab _item = null;
            for (int i = 0; i < wnd.monoTabList.Count; ++i)
            {
                _mono = wnd.monoTabList[i];
                // Entries with no mono or no toggle are skipped, so the tab list can be shorter
                // than the configured one.
                if (null == _mono || null == _mono.monoTab) continue;
                _item = new WCGGGUIWndGuildTab(_mono.monoTab, _mono.type);
                _item.clickSelectDelegate = _onSetSelectTab;
                _m_lTabList.Add(_item);
            }
        }

        _m_wPlayerResList = new List<WCGGGUIWndCommonPlayerResItem>();
        if (null != wnd.monoResList)
        {
            WCGGGUIMonoResData _mono = null;
            for (int i = 0; i < wnd.monoResList.Count; ++i)
            {
                _mono = wnd.monoResList[i];
                // Only entries with a real currency and an item mono get an item, so every item
                // has a resType to look up.
                if (null == _mono || _mono.resType == EWCGCurrency.NONE || null == _mono.monoResItem) continue;
                _m_wPlayerResList.Add(new WCGGGUIWndCommonPlayerResItem(_mono));
            }
        }

        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturnButton);
    }

    //------------------------------------------------------------------------------------------------------------------------
    private void _setSelectTab(EWCGGuildTabView _tabView)
    {
        if (null == _m_lTabList)
        {
            return;
        }
        for (int i = 0; i < _m_lTabList.Count; ++i)
        {
            // The first tab of the given type wins. An unknown type leaves both the selection and
            // the scene view unchanged.
            if (_m_lTabList[i].tabType == _tabView)
            {
                _onSetSelectTab(_m_lTabList[i]);
                return;
            }
        }
    }

    private void _onSetSelectTab(WCGGGUIWndGuildTab _tabItem)
    {
        // Null, or the tab that is already selected, is ignored, so the scene is not asked to
        // switch to the view it already shows.
        if (null == _tabItem || _m_wSelectTabView == _tabItem) return;
        if (null != _m_wSelectTabView) _m_wSelectTabView.setSelected(false);
        _m_wSelectTabView = _tabItem;
        _m_wSelectTabView.setSelected(true);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneJoinGuild>.instance.switchGuildView(_m_wSelectTabView.tabType);
    }

    private void _showPlayerRes()
    {
        if (null == _m_wPlayerResList)
        {
            return;
        }
        WCGGGUIWndCommonPlayerResItem playerRes = null;
        for (int i = 0; i < _m_wPlayerResList.Count; ++i)
        {
            playerRes = _m_wPlayerResList[i];
            // Each item is set from the manager's current value for its own currency type.
            playerRes.setItem(WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(playerRes.resType));
        }
    }

    private void _onPlayerResCountChange(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        if (null == _m_wPlayerResList)
        {
            return;
        }
        // Every item with the changed currency takes the new value; the old value is not used.
        for (int i = 0; i < _m_wPlayerResList.Count; ++i)
        {
            if (_m_wPlayerResList[i].resType == _type)
            {
                _m_wPlayerResList[i].setItem(_nowValue);
            }
        }
    }

    private void _onClickReturnButton(GameObject _go)
    {
        // Rolls the UI queue back without naming a node type, unlike the rollback to a given node
        // used elsewhere.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
