/*
 * Singleton window on the normal layer that lists content category tabs and keeps one of them
 * selected. Each tab wrapper is built at init from the mono's tab list with its category type, and
 * it reports clicks through clickSelectDelegate to _selectTab. Selecting a tab unselects the
 * previous one, marks the new one and asks the live addition scene to switch to that tab's view.
 * showWnd with a category stores a series id for callers, shows the window and selects the tab of
 * that category.
 */
using GarvaFen;
using System;
using System.Collections.Generic;
/// <summary>
/// 精彩内容 窗体
/// </summary>
public class WCGGGUIWndWonderful : _AWCGGGUIBasicWnd<WCGGGUIMonoWonderful>
{
    /// <summary>
    /// 类型tab 窗体
    /// </summary>
    public class WCGGGUIWndWonderfulTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
    {
        /// <summary>
        /// The category is fixed at construction and exposed read-only through tabType.
        /// </summary>
        public WCGGGUIWndWonderfulTab(WCGGGUIMonoCommonToggle _wnd, EWCGWonderfulTab _tabType) : base(_wnd)
        {
            _m_eTabType = _tabType;
        }

        private EWCGWonderfulTab _m_eTabType;
        public EWCGWonderfulTab tabType { get { return _m_eTabType; } }

        /// <summary>
        /// 点击选中回调
        /// </summary>
        public Action<WCGGGUIWndWonderfulTab> clickSelectDelegate;

        protected override void _onDiscard()
        {
            // Base cleanup runs first; the callback is then dropped so the tab no longer refers
            // back to the owning window.
            base._onDiscard();

            clickSelectDelegate = null;
        }

        protected override void _onClickSelectButton(UnityEngine.GameObject _go)
        {
            if(null != clickSelectDelegate)
                clickSelectDelegate(this);
        }
    }

    private static WCGGGUIWndWonderful _g_instance = new WCGGGUIWndWonderful();
    public static WCGGGUIWndWonderful instance
    {
        get
        {
            if (null == _g_instance)
                _g_instance = new WCGGGUIWndWonderful();
            return _g_instance;
        }
    }

    public WCGGGUIWndWonderful() : base(EALUIWndLayer.NORMAL) { }

    /// <summary>
    /// 当前选中的窗体
    /// </summary>
    WCGGGUIWndWonderfulTab _m_eSelectTab;
    /// <summary>
    /// 窗体集合
    /// </summary>
    List<WCGGGUIWndWonderfulTab> _m_lTabList;
    /// <summary>
    /// Set by the showWnd overload and read back only through showSerializeId; nothing here resets
    /// it.
    /// </summary>
    long _m_lShowSerializeId;

    /// <summary>
    /// 打开当前窗体所在连续性系列Id
    /// </summary>
    public long showSerializeId { get { return _m_lShowSerializeId; } }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoWonderful.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoWonderful.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
        // Each tab is discarded before the list is cleared and dropped; the null check in init
        // then creates a fresh list.
        if (null != _m_lTabList)
        {
            WCGGGUIWndWonderfulTab _tempWnd = null;
            for (int i = 0; i < _m_lTabList.Count; i++)
            {
                _tempWnd = _m_lTabList[i];
                if (null == _tempWnd)
                    continue;

                _tempWnd.discard();
            }
            _m_lTabList.Clear();
        }
        _m_lTabList = null;
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        if (null != _m_lTabList)
        {
            WCGGGUIWndWonderfulTab _tempWnd = null;
            for (int i = 0; i < _m_lTabList.Count; i++)
            {
                _tempWnd = _m_lTabList[i];
                if (null == _tempWnd)
                    continue;

                _tempWnd.resetWnd();
            }
        }
    }

    protected override void _onShowWnd()
    {
        // The null argument binds to the tab overload, which unselects the current tab and leaves
        // none selected without switching the scene view.
        _selectTab(null);

    }


    protected override void _onWndInitDone()
    {
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onCloseBtnClick);

        if (null == _m_lTabList)
            _m_lTabList = new List<WCGGGUIWndWonderfulTab>();

        if (null != wnd.monoTabList)
        {
            WCGGGUIWonderfulTabMono _monoData = null;

            for (int i = 0; i < wnd.monoTabList.Count; i++)
            {
                _monoData = wnd.monoTabList[i];
                if (null == _monoData || null == _monoData.monoTab)
                    continue;

                WCGGGUIWndWonderfulTab _tempNavigationTapWnd = new WCGGGUIWndWonderfulTab(_monoData.monoTab, _monoData.type);

                _m_lTabList.Add(_tempNavigationTapWnd);

                // Routes the tab's click into _selectTab, so a click and showWnd with a category
                // share one selection path.
                _tempNavigationTapWnd.clickSelectDelegate = _selectTab;
            }
        }
    }

    public void showWnd(EWCGWonderfulTab _viewType, long _showSerializeId)
    {
        _m_lShowSerializeId = _showSerializeId;
        showWnd();

        // Selecting after showWnd makes the requested tab the selection in place once the window
        // is open.
        _selectTab(_viewType);
    }

    private void _onCloseBtnClick(UnityEngine.GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    void _selectTab(EWCGWonderfulTab _type)
    {
        if (null == _m_lTabList)
            return;

        WCGGGUIWndWonderfulTab _tempTab = null;
        for (int i = 0; i < _m_lTabList.Count; i++)
        {
            _tempTab = _m_lTabList[i];
            // Tabs without a linked mono are skipped; if several tabs share the type, each is
            // selected in turn and the last one stays selected.
            if (null == _tempTab || null == _tempTab.wnd)
                continue;

            if (_tempTab.tabType == _type)
                _selectTab(_tempTab);
        }
    }
    public void _selectTab(WCGGGUIWndWonderfulTab _tabItem)
    {
        // Reselecting the current tab returns early, so setSelected and switchTabView run only
        // when the selection changes.
        if (_m_eSelectTab == _tabItem)
            return;

        if (null != _m_eSelectTab)
            _m_eSelectTab.setSelected(false);

        _m_eSelectTab = _tabItem;

        if (null != _m_eSelectTab)
        {
            _m_eSelectTab.setSelected(true);

            // Only a non-null tab switches the live addition scene's view; clearing the selection
            // leaves the view as it was.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLive>.instance.switchTabView(_m_eSelectTab.tabType);
        }
    }
}
