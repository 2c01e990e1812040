/*
 * A singleton battle communication window that switches between a face list panel and a quick
 * message panel using a row of type-tagged tab toggles. _onWndInitDone builds one tab wrapper per
 * usable mono entry and subscribes each tab's click to _onSetSelectTab. It also creates both
 * panels hidden and binds the close button. Each time the window is shown it drops the previous
 * selection and selects the mono's defaultShowTab. Choosing the FACE tab shows the face panel and
 * hides the message grid, and any other tab type does the reverse and refills the grid from the
 * communication manager. Closing is routed through the battle top bar rather than hiding this
 * window directly.
 */
using UnityEngine;
using System.Collections.Generic;

// 战斗通讯功能窗口类
public class WCGGGUIWndBattleCommunication : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleCommunication> {
    #region mono_member
    /// <summary>
    /// Tab wrappers are created only for mono entries whose monoTab is set. The list stays null
    /// until init and is set to null again by discard.
    /// </summary>
    private List<WCGGGUIWndBattleCommunicationTab> _m_lTabWndList = null;
    private WCGGGUIWndQuickMessageGrid _m_wQuickMessageGrid = null;
    private WCGGGUIWndFaceList _m_wFaceWnd = null;
    #endregion

    #region logic_member
    /// <summary>
    /// Remembers the highlighted tab so it can be deselected on the next switch, and so that
    /// clicking the tab that is already selected does nothing.
    /// </summary>
    private WCGGGUIWndBattleCommunicationTab _m_wSelectTab = null;
    #endregion
    #region instance
    /// <summary>
    /// Created eagerly. The getter builds a new one only if this field has become null.
    /// </summary>
    private static WCGGGUIWndBattleCommunication _g_instance = new WCGGGUIWndBattleCommunication();
    protected WCGGGUIWndBattleCommunication() : base(GarvaFen.EALUIWndLayer.NORMAL) {}

    public static WCGGGUIWndBattleCommunication instance {
        get {
            if(_g_instance == null) {
                _g_instance = new WCGGGUIWndBattleCommunication();
            }
            return _g_instance;
        }
    }
    #endregion
    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleCommunication.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleCommunication.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    /// <summary>
    /// Clearing _m_wSelectTab first stops _onSetSelectTab from returning early when the default tab
    /// equals the old one, so the default panel is shown and refreshed on every open. If no tab
    /// matches defaultShowTab, nothing is selected.
    /// </summary>
    protected override void _onShowWnd() {
        if(_m_wSelectTab != null) {
            _m_wSelectTab.setSelected(false);
        }
        _m_wSelectTab = null;
        if(_m_lTabWndList.Count > 0) {
            _setSelectTab(wnd.defaultShowTab);
        }
    }
    protected override void _onHideWnd() {}

    /// <summary>
    /// Reset forwards to every tab and both panels but keeps the wrappers, the list and the current
    /// selection.
    /// </summary>
    protected override void _onReset() {
        if(_m_lTabWndList != null) {
            for(int _i = 0; _i < _m_lTabWndList.Count; ++_i) {
                _m_lTabWndList[_i].resetWnd();
            }
        }
        if(_m_wFaceWnd != null) {
            _m_wFaceWnd.resetWnd();
        }
        if(_m_wQuickMessageGrid != null) {
            _m_wQuickMessageGrid.resetWnd();
        }
    }
    /// <summary>
    /// After discard the tab list and both panels are null, so only a new init can rebuild them.
    /// </summary>
    protected override void _onDiscard() {
        if(_m_lTabWndList != null) {
            for(int _i = 0; _i < _m_lTabWndList.Count; ++_i) {
                _m_lTabWndList[_i].discard();
            }
            _m_lTabWndList.Clear();
            _m_lTabWndList = null;
        }

        if(_m_wQuickMessageGrid != null) {
            _m_wQuickMessageGrid.discard();
        }
        _m_wQuickMessageGrid = null;

        if(_m_wFaceWnd != null) {
            _m_wFaceWnd.discard();
        }
        _m_wFaceWnd = null;
    }
    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        // 初始化toggle的子窗口
        _m_lTabWndList = new List<WCGGGUIWndBattleCommunicationTab>();
        if(wnd.monoTabList != null) {
            WCGGGUIBattleCommunicationTabMono _mono = null;
            WCGGGUIWndBattleCommunicationTab _tab = null;
            for(int _i = 0; _i < wnd.monoTabList.Count; ++_i) {
                _mono = wnd.monoTabList[_i];
                if(_mono == null || _mono.monoTab == null) {
                    continue;
                }

                // The tab's type comes from the mono entry, which lets _getTabWndItem and the FACE
                // switch find and classify the tab.
                _tab = new WCGGGUIWndBattleCommunicationTab(_mono.monoTab, _mono.type);
                _m_lTabWndList.Add(_tab);
                // Each tab reports itself on click, so one handler serves all tabs.
                _tab.clickSelectDelegate += _onSetSelectTab;
            }
        }

        // 初始化快捷信息节点点
        if(null != wnd.monoQuickMessageGrid) {
            // Both panels start hidden, and only tab selection makes one of them visible.
            _m_wQuickMessageGrid = new WCGGGUIWndQuickMessageGrid(wnd.monoQuickMessageGrid);
            _m_wQuickMessageGrid.hideWnd();
        }
        // 初始化表情窗口
        if(null != wnd.monoFaceWnd) {
            _m_wFaceWnd = new WCGGGUIWndFaceList(wnd.monoFaceWnd);
            _m_wFaceWnd.hideWnd();
        }

        // 处理关闭按钮
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }

    /// <summary>
    /// A linear search that returns the first tab of the given type, so the earlier entry wins if
    /// two share a type. It returns null when none match.
    /// </summary>
    private WCGGGUIWndBattleCommunicationTab _getTabWndItem(EWCGBattleCommunicationType _type) {
        WCGGGUIWndBattleCommunicationTab _item = null;
        for(int _i = 0; _i < _m_lTabWndList.Count; ++_i) {
            _item = _m_lTabWndList[_i];
            if(_item == null) {
                continue;
            }

            if(_item.tabType == _type) {
                return _item;
            }
        }

        return null;
    }

    private void _setSelectTab(EWCGBattleCommunicationType _type) {
        _onSetSelectTab(_getTabWndItem(_type));
    }

    /// <summary>
    /// Null, and the tab that is already selected, are ignored. For example, clicking the active
    /// message tab again does not reload the message list.
    /// </summary>
    private void _onSetSelectTab(WCGGGUIWndBattleCommunicationTab _tabItem) {
        if(_tabItem == null || _m_wSelectTab == _tabItem) {
            return;
        }

        if(_m_wSelectTab != null) {
            _m_wSelectTab.setSelected(false);
        }

        _m_wSelectTab = _tabItem;
        if(_m_wSelectTab != null) {
            _m_wSelectTab.setSelected(true);

            // Only FACE selects the face panel. Every other tab type falls to the default branch
            // and uses the quick message grid.
            switch(_m_wSelectTab.tabType) {
                case EWCGBattleCommunicationType.FACE: {
                        if(_m_wFaceWnd != null) {
                            _m_wFaceWnd.showWnd();
                        }
                        if(_m_wQuickMessageGrid != null) {
                            _m_wQuickMessageGrid.hideWnd();
                        }
                    }
                    break;
                default: {
                        if(_m_wFaceWnd != null) {
                            _m_wFaceWnd.hideWnd();
                        }
                        if(_m_wQuickMessageGrid != null) {
                            _m_wQuickMessageGrid.showWnd();
                            // The message list is re-read from the manager each time a non-face
                            // tab becomes selected, so the grid reflects the manager's current
                            // list.
                            _m_wQuickMessageGrid.setQuickMessageList(WCGSingleton<WCGBattleCommunicationMgr>.instance.quickMessageList);
                        }
                    }
                    break;
            }
        }
    }

    // 处理点击关闭按钮
    private void _onClickCloseBtn(GameObject _go) {
        // The top bar owns the close action for this window.
        WCGGGUIWndBattleTopBar.instance.autoCloseCommunicationWindow();
    }
}


// 战斗聊天功能窗口Tab按钮类
public class WCGGGUIWndBattleCommunicationTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle> {
    #region logic_member
    /// <summary>
    /// Replaced by the constructor argument. It is never changed afterwards.
    /// </summary>
    private EWCGBattleCommunicationType _m_eTabType = EWCGBattleCommunicationType.EWCGBCT_NONE;
    #endregion

    // 回调函数 - 当此Toggle点击
    public System.Action<WCGGGUIWndBattleCommunicationTab> clickSelectDelegate = null;

    /// <summary>
    /// Starts with no click subscribers. The owning window adds its handler after construction.
    /// </summary>
    public WCGGGUIWndBattleCommunicationTab(WCGGGUIMonoCommonToggle _wnd, EWCGBattleCommunicationType _tabType) : base(_wnd) {
        _m_eTabType = _tabType;
        clickSelectDelegate = null;
    }

    public EWCGBattleCommunicationType tabType {
        get {
            return _m_eTabType;
        }
    }

    /// <summary>
    /// Does not change the toggle's selected state itself. The subscriber decides through
    /// setSelected.
    /// </summary>
    protected override void _onClickSelectButton(GameObject _go) {
        // 委托点击回调
        if(clickSelectDelegate != null) {
            clickSelectDelegate(this);
        }
    }

    protected override void _onWndInitDone() {
        base._onWndInitDone();
    }

    /// <summary>
    /// Dropping subscribers after the base discard stops a discarded tab from calling back into the
    /// window.
    /// </summary>
    protected override void _onDiscard() {
        base._onDiscard();

        clickSelectDelegate = null;
    }
}
