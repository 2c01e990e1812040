/*
 * Runs the singleton activity window: a fixed set of activity item rows plus a tab strip in which
 * each tab lazily loads its own detail window. _onWndInitDone builds both lists from the mono's
 * config, keeping only tabs whose activity exists and is NORMAL. Showing the window registers four
 * message handlers and refreshes everything, and hiding it unregisters the same four. A refresh
 * with true hides tabs that can no longer show and picks a tab if none is selected, while
 * message-driven refreshes pass false so visible tabs stay. A tab click reaches
 * _onClickSelectTabItem through clickSelectDelegate, which then moves the selected state.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndActivityWnd : _AWCGGGUIBasicWnd<WCGGGUIMonoActivityWnd>
{
    /// <summary>
    /// The getter also creates one lazily if this field is null.
    /// </summary>
    private static WCGGGUIWndActivityWnd _g_instance = new WCGGGUIWndActivityWnd();

    private List<WCGGGUIWndActivityPrefabItemWnd> _m_lActivityItemList;

    private List<WCGGGUIWndActivityTab> _m_lActivtyTabList;
    private WCGGGUIWndActivityTab _m_wSelectTab;

    protected WCGGGUIWndActivityWnd() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndActivityWnd instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndActivityWnd();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoActivityWnd.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoActivityWnd.objName;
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
        // These registrations must match the unregistrations in _onHideWnd, or a hidden window
        // would still receive these messages.
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_SERVER_STATE_CHG, _onActivityServerStateChg);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, _onActivityUpdate);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_START, _onActivityStart);
        // Passing true lets this first refresh hide finished tabs and update the empty-state
        // object.
        _refreshWindow(true);
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_SERVER_STATE_CHG, _onActivityServerStateChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, _onActivityUpdate);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_START, _onActivityStart);
    }

    /// <summary>
    /// Wrappers are reset and the lists emptied but kept, unlike _onDiscard, which also drops the
    /// lists.
    /// </summary>
    protected override void _onReset()
    {
        _m_wSelectTab = null;
        if (_m_lActivityItemList != null)
        {
            WCGGGUIWndActivityItemWnd _tempWnd;
            for (int i = 0; i < _m_lActivityItemList.Count; i++)
            {
                _tempWnd = _m_lActivityItemList[i];
                if (_tempWnd == null)
                {
                    continue;
                }
                _tempWnd.resetWnd();
            }
            _m_lActivityItemList.Clear();
        }
        if (_m_lActivtyTabList != null)
        {
            WCGGGUIWndActivityTab _tempWnd;
            for (int i = 0; i < _m_lActivtyTabList.Count; i++)
            {
                _tempWnd = _m_lActivtyTabList[i];
                if (_tempWnd == null)
                {
                    continue;
                }
                _tempWnd.resetWnd();
            }
            _m_lActivtyTabList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        _m_wSelectTab = null;
        if (_m_lActivityItemList != null)
        {
            WCGGGUIWndActivityItemWnd _tempWnd;
            for (int i = 0; i < _m_lActivityItemList.Count; i++)
            {
                _tempWnd = _m_lActivityItemList[i];
                if (_tempWnd == null)
                {
                    continue;
                }
                _tempWnd.discard();
            }
            _m_lActivityItemList.Clear();
            _m_lActivityItemList = null;
        }
        if (_m_lActivtyTabList != null)
        {
            WCGGGUIWndActivityTab _tempWnd;
            for (int i = 0; i < _m_lActivtyTabList.Count; i++)
            {
                _tempWnd = _m_lActivtyTabList[i];
                if (_tempWnd == null)
                {
                    continue;
                }
                _tempWnd.discard();
            }
            _m_lActivtyTabList.Clear();
            _m_lActivtyTabList = null;
        }
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickCloseBtn);

        // Every non-null mono item gets a wrapper with activity id 0.
        _m_lActivityItemList = new List<WCGGGUIWndActivityPrefabItemWnd>();
        if (wnd.activityItemList != null)
        {
            WCGGGUIMonoActivityItemWnd _tempWnd;
            for (int i = 0; i < wnd.activityItemList.Count; i++)
            {
                _tempWnd = wnd.activityItemList[i];
                if (_tempWnd == null)
                {
                    continue;
                }
                _m_lActivityItemList.Add(new WCGGGUIWndActivityPrefabItemWnd(_tempWnd, 0));
            }
        }
        _m_lActivtyTabList = new List<WCGGGUIWndActivityTab>();
        if (wnd.monoTabDataList != null)
        {
            WCGGGUIActivityTabData _tempTabData;
            WCGGGUIWndActivityTab _tempActivtyTab;
            WCGActivityInfo _activityInfo;
            for (int i = 0; i < wnd.monoTabDataList.Count; i++)
            {
                _tempTabData = wnd.monoTabDataList[i];
                // A tab is skipped when its config is missing or broken, when its activity is
                // unknown, or when the activity type is not NORMAL.
                if (_tempTabData == null || _tempTabData.isConfigError())
                {
                    WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "activity error....配置错误！ tempTabData == null || tempTabData.isConfigError(),检查WCGGGUIMonoActivityWnd. i: " + i);
                    continue;
                }
                _activityInfo = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(_tempTabData.activityId);
                if (_activityInfo == null)
                {
                    WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "activity error....配置错误！ 找不到对应的活动数据. activityId: "
                        + _tempTabData.activityId);
                    // This tab is built and hidden but not added to the list, so no refresh or
                    // selection reaches it.
                    _tempActivtyTab = new WCGGGUIWndActivityTab(_tempTabData, null, wnd.activityWndParentPos);
                    _tempActivtyTab.hideWnd();
                    continue;
                }
                if (_activityInfo.activityType != EWCGActivityType.NORMAL)
                {
                    WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "activity error....活动类型配置错误！activityId: "
                        + _tempTabData.activityId + "\tactivityType:  " + _activityInfo.activityType);
                    continue;
                }
                _tempActivtyTab = new WCGGGUIWndActivityTab(_tempTabData, _activityInfo, wnd.activityWndParentPos);
                // Every tab in the list has a non-null activity and a select handler, which
                // setSelected and refreshWindow rely on.
                _tempActivtyTab.clickSelectDelegate += _onClickSelectTabItem;
                _m_lActivtyTabList.Add(_tempActivtyTab);
            }
        }
    }

    private void _refreshWindow(bool _isHideWhenComplete)
    {
        if (wnd == null)
        {
            return;
        }

        // Items refresh before tabs; the empty-state object is only touched on a true refresh,
        // using the manager's count of activities to show.
        _showActivityList(_isHideWhenComplete);
        _showActivityTabList(_isHideWhenComplete);

        if (_isHideWhenComplete)
        {
            ALUGUICommon.setGameObjEnable(wnd.no_activity_show, WCGSingleton<WCGActivityMgr>.instance.getShowInActivityWndNum() == 0);
        }

    }

    private void _showActivityList(bool _isHideWhenComplete)
    {
        if (_m_lActivityItemList == null)
        {
            return;
        }
        WCGGGUIWndActivityItemWnd _tempActivityItem;
        for (int i = 0; i < _m_lActivityItemList.Count; i++)
        {
            _tempActivityItem = _m_lActivityItemList[i];
            if (_tempActivityItem == null)
            {
                continue;
            }
            _tempActivityItem.refresh(_isHideWhenComplete);
        }
    }

    private void _refreshActivityItem(long _activityId)
    {
        if (_m_lActivityItemList == null)
        {
            return;
        }
        WCGGGUIWndActivityItemWnd _tempActivityItem;
        for (int i = 0; i < _m_lActivityItemList.Count; i++)
        {
            _tempActivityItem = _m_lActivityItemList[i];
            // Only the first item with this activity id is refreshed, with false so it is not
            // hidden.
            if (_tempActivityItem == null || _tempActivityItem.activity == null || _tempActivityItem.activity.id != _activityId)
            {
                continue;
            }
            _tempActivityItem.refresh(false);
            break;
        }
    }

    private void _refreshActivityTabItem(long _activityId)
    {
        if (_m_lActivtyTabList == null)
        {
            return;
        }
        WCGGGUIWndActivityTab _tempActivityTabItem;
        for (int i = 0; i < _m_lActivtyTabList.Count; i++)
        {
            _tempActivityTabItem = _m_lActivtyTabList[i];
            if (_tempActivityTabItem == null || _tempActivityTabItem.activity == null || _tempActivityTabItem.activity.id != _activityId)
            {
                continue;
            }
            _tempActivityTabItem.refreshWindow(false);
        }
    }

    private void _showActivityTabList(bool _isHideWhenComplete)
    {
        if (_m_lActivtyTabList == null || _m_lActivtyTabList.Count == 0)
        {
            return;
        }
        WCGGGUIWndActivityTab _tempActivityTabItem;
        for (int i = 0; i < _m_lActivtyTabList.Count; i++)
        {
            _tempActivityTabItem = _m_lActivtyTabList[i];
            if (_tempActivityTabItem == null)
            {
                continue;
            }
            _tempActivityTabItem.refreshWindow(_isHideWhenComplete);
        }
        // If nothing is selected or the selection can no longer show, the first showable tab is
        // clicked, which selects it through clickSelectDelegate; if no tab can show, nothing is
        // selected. Otherwise the selected tab's detail window is shown and refreshed again.
        if (_m_wSelectTab == null || !_m_wSelectTab.isCanShow())
        {
            for (int i = 0; i < _m_lActivtyTabList.Count; i++)
            {
                if (!_m_lActivtyTabList[i].isCanShow())
                {
                    continue;
                }
                _m_lActivtyTabList[i].clickSelectButton();
                break;
            }
        }
        else
        {
            _m_wSelectTab.showActivityDetailWnd();
        }
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        // Both close buttons roll the UI queue back as an Esc press would.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _setSelectTabItem(long _activityId)
    {
        WCGGGUIWndActivityTab _tempActivityTabItem;
        // Selecting by id goes through _onClickSelectTabItem, so selecting the current tab again
        // does nothing.
        for (int i = 0; i < _m_lActivtyTabList.Count; i++)
        {
            _tempActivityTabItem = _m_lActivtyTabList[i];
            if (_tempActivityTabItem == null)
            {
                continue;
            }
            if (_tempActivityTabItem.activity != null && _tempActivityTabItem.activity.id == _activityId)
            {
                _onClickSelectTabItem(_tempActivityTabItem);
                break;
            }
        }
    }

    private void _onClickSelectTabItem(WCGGGUIWndActivityTab _tabWnd)
    {
        // Returning on the same tab keeps a repeat click from running setSelected again. The old
        // tab is deselected before the new one is selected, so only one detail window shows.
        if (_tabWnd == null || _m_wSelectTab == _tabWnd)
        {
            return;
        }
        if (_m_wSelectTab != null)
        {
            _m_wSelectTab.setSelected(false);
        }
        _m_wSelectTab = _tabWnd;
        _m_wSelectTab.setSelected(true);
    }

    private void _onPlayerInfoChg(params object[] _objs)
    {
        // Passes false so a player change refreshes without hiding tabs or touching the
        // empty-state object.
        _refreshWindow(false);
    }

    private void _onActivityServerStateChg(params object[] _objs)
    {
        // The first argument must be a boxed long; a boxed value of another numeric type makes
        // this cast throw.
        _refreshActivityItem((long)_objs[0]);
        _refreshActivityTabItem((long)_objs[0]);
    }

    private void _onActivityUpdate(params object[] _objs)
    {
        _refreshActivityItem((long)_objs[0]);
        _refreshActivityTabItem((long)_objs[0]);
    }

    private void _onActivityStart(params object[] _objs)
    {
        // The activity counts as on screen if any item row holds it or a visible tab does, and
        // only then is it marked read.
        long _activityId = (long)_objs[0];
        bool _isShowing = false;
        WCGGGUIWndActivityPrefabItemWnd _tempActivityItem;
        for (int i = 0; i < _m_lActivityItemList.Count; i++)
        {
            _tempActivityItem = _m_lActivityItemList[i];
            if (_tempActivityItem != null && _tempActivityItem.activity != null && _tempActivityItem.activity.id == _activityId)
            {
                _isShowing = true;
            }
        }
        WCGGGUIWndActivityTab _tempActivityTabItem;
        for (int i = 0; i < _m_lActivtyTabList.Count; i++)
        {
            _tempActivityTabItem = _m_lActivtyTabList[i];
            if (_tempActivityTabItem != null && _tempActivityTabItem.isShow && _tempActivityTabItem.activity != null && _tempActivityTabItem.activity.id == _activityId)
            {
                _isShowing = true;
            }
        }
        if (_isShowing)
        {
            WCGActivityInfo _activityInfo = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(_activityId);
            if (_activityInfo != null)
            {
                _activityInfo.isRead = true;
            }
        }
    }

    /// <summary>
    /// Tab for one activity that owns the loader of its detail window and tracks whether it is
    /// selected.
    /// </summary>
    public class WCGGGUIWndActivityTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
    {
        private WCGActivityInfo _m_aiActivity;

        private WCGCommonAssetPathInfo _m_piAssetPathInfo;

        private EWCGGGUIActivityWndType _m_eActivityWndType;
        //活动详情与规则预制体的父节点
        private Transform _m_loadWndPos;
        /// <summary>
        /// load资源而已..
        /// </summary>
        private WCGGActivityWndLoadInfo _m_wActivityLoadInfo;

        /// <summary>
        /// Set by the outer window to its _onClickSelectTabItem; a click with no handler does
        /// nothing.
        /// </summary>
        public Action<WCGGGUIWndActivityTab> clickSelectDelegate;

        /// <summary>
        /// Read by the load callback, which can run after the tab was deselected.
        /// </summary>
        private bool _m_bIsSelected;

        /// <summary>
        /// Asset path and window type come from the tab config; _loadWndPos is the parent for the
        /// loaded detail window.
        /// </summary>
        public WCGGGUIWndActivityTab(WCGGGUIActivityTabData _tabData, WCGActivityInfo _activity, Transform _loadWndPos) : base(_tabData.monoTab)
        {
            _m_aiActivity = _activity;
            _m_piAssetPathInfo = _tabData.assetPathInfo;
            _m_eActivityWndType = _tabData.type;
            _m_loadWndPos = _loadWndPos;
        }

        public WCGActivityInfo activity
        {
            get
            {
                return _m_aiActivity;
            }
        }

        protected override void _onDiscard()
        {
            // The handler is cleared and the loader discarded, so a load callback arriving later
            // finds a null loader and returns.
            base._onDiscard();
            clickSelectDelegate = null;
            if (_m_wActivityLoadInfo != null)
            {
                _m_wActivityLoadInfo.discard();
            }
            _m_wActivityLoadInfo = null;
            _m_aiActivity = null;
            _m_piAssetPathInfo = null;
        }

        protected override void _onClickSelectButton(GameObject _go)
        {
            if (clickSelectDelegate != null)
            {
                clickSelectDelegate(this);
            }
        }

        public override void setSelected(bool _isSelect)
        {
            base.setSelected(_isSelect);
            _m_bIsSelected = _isSelect;
            // Selecting shows the detail window and marks the activity read, then recomputes the
            // red tip from that updated state.
            if (_isSelect)
            {
                _showActivityDetailWnd();
                _m_aiActivity.isRead = true;
                showRedTipNum(_m_aiActivity.isNeedShowRedTip() ? 1 : 0);
            }
            else
            {
                _hideActivityDetailWnd();
            }
        }

        public void refreshWindow(bool _isHideWhenComplete)
        {
            // The red tip is updated even when the tab ends up hidden.
            showRedTipNum(_m_aiActivity.isNeedShowRedTip() ? 1 : 0);

            // A tab that can't show is hidden only on a true refresh; with false it stays as it
            // is.
            if (isCanShow())
            {
                showWnd();
            }
            else if (_isHideWhenComplete)
            {
                hideWnd();
                _hideActivityDetailWnd();
            }
        }

        public bool isCanShow()
        {
            // A tab without activity data never shows.
            if (_m_aiActivity == null)
            {
                return false;
            }
            return _m_aiActivity.isCanShow();
        }

        public void showActivityDetailWnd()
        {
            _showActivityDetailWnd();
        }

        private void _showActivityDetailWnd()
        {
            // The first show starts a load; later shows reuse the loaded windows and refresh them
            // with the current activity.
            if (_m_wActivityLoadInfo != null)
            {
                _m_wActivityLoadInfo.showWnd();
                _m_wActivityLoadInfo.refreshWidow(_m_aiActivity);
                return;
            }
            _loadActivityDetailWnd();
        }

        private void _hideActivityDetailWnd()
        {
            if (_m_wActivityLoadInfo != null)
            {
                _m_wActivityLoadInfo.hideWnd();
            }
        }

        private void _loadActivityDetailWnd()
        {
            // The loader is stored before loading starts, so shows during the load only call show
            // and refresh on it, which do nothing until a window exists, rather than starting a
            // second load.
            _m_wActivityLoadInfo = new WCGGActivityWndLoadInfo(_m_aiActivity.id, _m_eActivityWndType, _m_piAssetPathInfo, _m_loadWndPos);
            _m_wActivityLoadInfo.load(() =>
            {
                if (_m_wActivityLoadInfo == null)
                {
                    return;
                }
                // On failure the loader is kept, so later shows do not retry the load.
                if (!_m_wActivityLoadInfo.isLoadSuccess())
                {
                    Debug.LogError("WCGGActivityWndLoadInfo load fail!");
                    return;
                }
                // If the tab was deselected while loading, the new window stays hidden.
                if (!_m_bIsSelected)
                {
                    _m_wActivityLoadInfo.hideWnd();
                    return;
                }
                _m_wActivityLoadInfo.showWnd();
                _m_wActivityLoadInfo.refreshWidow(_m_aiActivity);
            });
        }
    }
}
