/*
 * Player details head window on the addition layer, held as a lazily created singleton. It builds
 * one tab wrapper per non-null tab reference, plus a change-head bar and an icon background bar.
 * show selects a tab: the tab is highlighted, then its bar is shown after both bars are hidden.
 * The background bar loads its prefab on demand and is only shown and initialised in the load
 * callback.
 */
using UnityEngine;

using System.Collections.Generic;

using GarvaFen;


public class WCGGGUIWndPlayerDetailsHead : _AWCGGGUIBasicWnd<WCGGGUIMonoPlayerDetailsHead>
{
    private List<WCGGGUIWndPlayerDetailsHeadTab>
                                        _m_lTabList = new List<
                                            WCGGGUIWndPlayerDetailsHeadTab>();

    private WCGGGUIWndPlayerDetailsHeadTab
                                        _m_wCurTab = null;

    private WCGGGUIWndPlayerDetailsChangeHead
                                        _m_wChgHeadBar = null;
    private WCGGGUIWndPlayerDetailsChangeIconBgk
                                        _m_wChgBgkBar = null;


    public WCGGGUIWndPlayerDetailsHead()
        : base(EALUIWndLayer.ADDITION)
    { }

    #region instance

    /// <summary>
    /// Created on first access to instance; nothing in this class resets it to null.
    /// </summary>
    private static WCGGGUIWndPlayerDetailsHead _g_wInstance = null;

    public static WCGGGUIWndPlayerDetailsHead instance
    {
        get
        {
            if (_g_wInstance == null)
                _g_wInstance = new WCGGGUIWndPlayerDetailsHead();

            return _g_wInstance;
        }
    }

    #endregion

    protected override string                       _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoPlayerDetailsHead.assetPath;
        }
    }

    protected override string                       _monoObjName
    {
        get
        {
            return WCGGGUIMonoPlayerDetailsHead.objName;
        }
    }

    protected override ALResourceCore               _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// Discards all tabs and both bars and drops the references, so a later _onWndInitDone builds
    /// them again.
    /// </summary>
    protected override void                         _onDiscard()
    {
        _m_wCurTab = null;
        if (_m_lTabList != null)
        {
            for (int i = 0; i < _m_lTabList.Count; i++)
            {
                _m_lTabList[i].discard();
            }
            _m_lTabList.Clear();
        }

        if (_m_wChgBgkBar != null)
        {
            _m_wChgBgkBar.discard();
            _m_wChgBgkBar = null;
        }
        if (_m_wChgHeadBar != null)
        {
            _m_wChgHeadBar.discard();
            _m_wChgHeadBar = null;
        }
    }

    protected override void                         _onHideWnd() {}

    protected override void                         _onReset() {}

    protected override void                         _onShowWnd() {}

    /// <summary>
    /// Null entries in tabList are skipped, so _m_lTabList can be shorter than tabList and their
    /// indexes need not line up. Each tab routes its click to _onTabClick.
    /// </summary>
    protected override void                         _onWndInitDone()
    {
        if (wnd == null)
            return;

        if (wnd.tabList != null)
        {
            _m_lTabList.Clear();

            WCGGGUIWndPlayerDetailsHeadTab tempTab = null;
            
            for (int i = 0; i < wnd.tabList.Count; i++)
            {
                if (wnd.tabList[i] == null)
                    continue;

                tempTab = new WCGGGUIWndPlayerDetailsHeadTab(
                    wnd.tabList[i]);

                tempTab.clickDelegate = _onTabClick;

                _m_lTabList.Add(tempTab);
            }
        }

        if (wnd.changeHeadMono != null)
        {
            _m_wChgHeadBar = new WCGGGUIWndPlayerDetailsChangeHead(wnd.changeHeadMono);
        }

        // Unlike the head bar, the background bar gets only a parent transform; its prefab is
        // loaded later in _resetBar.
        _m_wChgBgkBar = new WCGGGUIWndPlayerDetailsChangeIconBgk(wnd.subPrefabRoot);


        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onCloseBtnClick);
    }

    /// <summary>
    /// Uses the change-head tab when no tab type is given.
    /// </summary>
    public void                                     show(EWCGHeadTab _type = EWCGHeadTab.CHANGE_HEAD)
    {
        _selectTab(_type);
    }

    private void                                    _onCloseBtnClick(GameObject _btn)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    /// <summary>
    /// Clicking the tab that is already selected does nothing.
    /// </summary>
    private void                                    _onTabClick(WCGGGUIWndPlayerDetailsHeadTab _tab)
    {
        if (_tab == null || _tab == _m_wCurTab)
            return;

        _selectTab(_tab.wnd.tabType);
    }


    private void                                    _selectTab(EWCGHeadTab _tabType)
    {
        _resetTab(_tabType);
        _resetBar(_tabType);
    }

    /// <summary>
    /// Deselects the previous tab, then selects the first tab whose type matches. If none matches,
    /// no tab is highlighted.
    /// </summary>
    private void                                    _resetTab(EWCGHeadTab _tabType)
    {
        if (_m_lTabList == null)
            return;

        if (_m_wCurTab != null)
            _m_wCurTab.setTabState(false);
        WCGGGUIWndPlayerDetailsHeadTab tab = null;

        for (int i = 0; i < _m_lTabList.Count; i++)
        {
            tab = _m_lTabList[i];
            if (tab == null)
                continue;

            if (tab.wnd.tabType == _tabType)
            {
                tab.setTabState(true);
                _m_wCurTab = tab;
                return;
            }
        }
    }

    /// <summary>
    /// Any tab type other than CHANGE_HEAD shows the background bar. Its showWnd and init run in
    /// the load callback, once the prefab is available, because init uses the sub-widgets that the
    /// bar builds in _onWndInitDone.
    /// </summary>
    private void                                    _resetBar(EWCGHeadTab _tabType)
    {
        _hideAllBar();

        if (_tabType == EWCGHeadTab.CHANGE_HEAD)
        {
            if (_m_wChgHeadBar != null)
            {
                _m_wChgHeadBar.showWnd();
                _m_wChgHeadBar.init();
            }
        }
        else
        {
            if (_m_wChgBgkBar != null)
            {
                _m_wChgBgkBar.load(() => {
                    _m_wChgBgkBar.showWnd();
                    _m_wChgBgkBar.init();
                });
            }
        }
    }

    private void                                    _hideAllBar()
    {
        if (_m_wChgHeadBar != null)
            _m_wChgHeadBar.hideWnd();

        if (_m_wChgBgkBar != null)
            _m_wChgBgkBar.hideWnd();
    }
}
