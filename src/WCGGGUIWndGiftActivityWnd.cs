/*
 * Runs the gift activity window as a singleton. When its mono view loads, it wraps each configured
 * activity item and each valid gift-type tab. While shown, it listens for player parameter and
 * activity messages that refresh those wrappers. At most one tab is selected at a time; selecting
 * a tab marks its activity read and shows its detail panel, which the tab loads on first selection
 * and then reuses. Handlers are registered in _onShowWnd and removed in _onHideWnd, so
 * message-driven refreshes only happen while the window is visible.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using System;

public class WCGGGUIWndGiftActivityWnd : _AWCGGGUIBasicWnd<WCGGGUIMonoGiftActivityWnd>
{
    #region 属性(private->public get-only)
    #endregion

    #region 属性 访问器(public)
    #endregion

    #region 字段
    private static WCGGGUIWndGiftActivityWnd _g_instance = new WCGGGUIWndGiftActivityWnd();

    private List<WCGGGUIWndActivityPrefabItemWnd> _m_lActivityItemList;
    private List<WCGGGUIWndActivityTab> _m_lActivtyTabList;
    private WCGGGUIWndActivityTab _m_wSelectTab;
    #endregion

    #region 构造方法
    protected WCGGGUIWndGiftActivityWnd()
        : base(EALUIWndLayer.NORMAL)
    {

    }
    #endregion

    #region 静态方法
    /// <summary>
    /// Returns the eagerly created instance; a new one is made only if the field has become null.
    /// </summary>
    public static WCGGGUIWndGiftActivityWnd instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGiftActivityWnd();
            }
            return _g_instance;
        }
    }
    #endregion

    #region 方法(public)

    #endregion

    #region 重载方法(protected)
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoGiftActivityWnd.assetPath;
        }
    }
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoGiftActivityWnd.objName;
        }
    }
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }
    /// <summary>
    /// A full refresh with hiding enabled follows registration, so tabs whose activity can no
    /// longer show are hidden on every open.
    /// </summary>
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_SERVER_STATE_CHG, _onActivityServerStateChg);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, _onActivityUpdate);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_START, _onActivityStart);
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
    /// Clears the selection and resets every non-null child, then empties both lists but keeps them
    /// allocated.
    /// </summary>
    protected override void _onReset()
    {
        _m_wSelectTab = null;
        if (_m_lActivityItemList != null)
        {
            WCGGGUIWndActivityItemWnd tempItemWnd = null;
            for (int i = 0; i < _m_lActivityItemList.Count; ++i)
            {
                tempItemWnd = _m_lActivityItemList[i];
                if (tempItemWnd == null)
                {
                    continue;
                }
                tempItemWnd.resetWnd();
            }
            _m_lActivityItemList.Clear();
        }
        if (_m_lActivtyTabList != null)
        {
            WCGGGUIWndActivityTab tempTabWnd = null;
            for (int i = 0; i < _m_lActivtyTabList.Count; ++i)
            {
                tempTabWnd = _m_lActivtyTabList[i];
                if (tempTabWnd == null)
                {
                    continue;
                }
                tempTabWnd.resetWnd();
            }
            _m_lActivtyTabList.Clear();
        }
    }
    protected override void _onDiscard()
    {
        // Same walk as reset, but it calls discard on each child and then drops both lists.
        _m_wSelectTab = null;
        if (_m_lActivityItemList != null)
        {
            WCGGGUIWndActivityItemWnd tempItemWnd = null;
            for (int i = 0; i < _m_lActivityItemList.Count; ++i)
            {
                tempItemWnd = _m_lActivityItemList[i];
                if (tempItemWnd == null)
                {
                    continue;
                }
                tempItemWnd.discard();
            }
            _m_lActivityItemList.Clear();
            _m_lActivityItemList = null;
        }
        if (_m_lActivtyTabList != null)
        {
            WCGGGUIWndActivityTab tempTabWnd = null;
            for (int i = 0; i < _m_lActivtyTabList.Count; ++i)
            {
                tempTabWnd = _m_lActivtyTabList[i];
                if (tempTabWnd == null)
                {
                    continue;
                }
                tempTabWnd.discard();
            }
            _m_lActivtyTabList.Clear();
            _m_lActivtyTabList = null;
        }
    }
    protected override void _onWndInitDone()
    {
        // If the mono view is missing, nothing is bound and both lists stay null, which the
        // refresh, reset and discard methods check for.
        if (wnd == null)
        {
            return;
        }
        // The close and quit buttons share one handler, which rolls back through the UI queue.
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickCloseBtn);

        // 活动展示列表
        _m_lActivityItemList = new List<WCGGGUIWndActivityPrefabItemWnd>();
        if (wnd.activityItemList != null)
        {
            WCGGGUIMonoActivityItemWnd tempMonoItemWnd = null;
            for (int i = 0; i < wnd.activityItemList.Count; ++i)
            {
                tempMonoItemWnd = wnd.activityItemList[i];
                if (tempMonoItemWnd == null)
                {
                    continue;
                }
                _m_lActivityItemList.Add(new WCGGGUIWndActivityPrefabItemWnd(tempMonoItemWnd,0));
            }
        }

        // 活动tab列表
        _m_lActivtyTabList = new List<WCGGGUIWndActivityTab>();
        if (wnd.monoTabDataList != null)
        {
            WCGGGUIActivityTabData tempTabData = null;
            WCGGGUIWndActivityTab tempTabWnd = null;
            WCGActivityInfo tempActivity = null;
            for (int i = 0; i < wnd.monoTabDataList.Count; ++i)
            {
                tempTabData = wnd.monoTabDataList[i];
                // A null entry or one reporting a config error is logged in the editor and
                // skipped, producing no tab.
                if (tempTabData == null || tempTabData.isConfigError())
                {
                    WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "activity error....配置错误！ tempTabData == null || tempTabData.isConfigError(),检查WCGGGUIMonoActivityWnd.");
                    continue;
                }

                tempActivity = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(tempTabData.activityId);
                // A missing activity still gets a tab, built only so hideWnd can be called on it.
                // That tab is not added to the list, so no later refresh or selection reaches it.
                if (tempActivity == null)
                {
                    WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "activity error....配置错误！ 找不到对应的活动数据. activityId: " + tempTabData.activityId);
                    tempTabWnd = new WCGGGUIWndActivityTab(tempTabData, null, wnd.activityWndParentPos);
                    tempTabWnd.hideWnd();
                    continue;
                }

                // Non-gift activities are logged and skipped with no hide call, so their toggle is
                // not touched.
                if (tempActivity.activityType != EWCGActivityType.GIFT)
                {
                    WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "activity error....活动类型配置错误！" + "activityId: " + tempTabData.activityId + "\tactivityType:  " + tempActivity.activityType);
                    continue;
                }
                tempTabWnd = new WCGGGUIWndActivityTab(tempTabData, tempActivity, wnd.activityWndParentPos);
                // Subscribing here routes a tab click into _onClickSelectTabItem, which keeps the
                // selection to a single tab.
                tempTabWnd.clickSelectDelegate += _onClickSelectTabItem;
                _m_lActivtyTabList.Add(tempTabWnd);
            }
        }
    }

    // 刷新界面
    private void _refreshWindow(bool _isHideWhenComplete)
    {
        if (wnd == null)
        {
            return;
        }
        // _isHideWhenComplete is true when the window is shown and false for player parameter
        // changes. Only the true case hides entries that can no longer show and updates the
        // no-activity placeholder, which appears when the activity manager counts zero activities
        // for this window.
        _showActivityList(_isHideWhenComplete);
        _showActivityTabList(_isHideWhenComplete);
        if (_isHideWhenComplete)
        {
            ALUGUICommon.setGameObjEnable(wnd.no_activity_show, WCGSingleton<WCGActivityMgr>.instance.getShowInActivityWndNum() == 0);
        }
    }
    // 显示列表
    private void _showActivityList(bool _isHideWhenComplete)
    {
        if (_m_lActivityItemList == null)
        {
            return;
        }
        WCGGGUIWndActivityItemWnd tempItem = null;
        for (int i = 0; i < _m_lActivityItemList.Count; ++i)
        {
            tempItem = _m_lActivityItemList[i];
            if (tempItem == null)
            {
                continue;
            }
            tempItem.refresh(_isHideWhenComplete);
        }
    }
    // 刷新指定活动
    private void _refreshActivityItem(long _activityId)
    {
        if (_m_lActivityItemList == null)
        {
            return;
        }
        WCGGGUIWndActivityItemWnd tempItem = null;
        // Stops at the first item bound to this activity id and refreshes it without hiding.
        for (int i = 0; i < _m_lActivityItemList.Count; ++i)
        {
            tempItem = _m_lActivityItemList[i];
            if (tempItem == null || tempItem.activity == null || tempItem.activity.id != _activityId)
            {
                continue;
            }
            tempItem.refresh(false);
            break;
        }
    }
        // 刷新指定活动
    private void _refreshActivityTabItem(long _activityId)
    {
        if (_m_lActivtyTabList == null)
        {
            return;
        }
        WCGGGUIWndActivityTab tempTabWnd = null;
        // Unlike the item refresh, this loop does not stop at a match, so every tab bound to the
        // same activity id is refreshed, again without hiding.
        for (int i = 0; i < _m_lActivtyTabList.Count; ++i)
        {
            tempTabWnd = _m_lActivtyTabList[i];
            if (tempTabWnd == null || tempTabWnd.activity == null || tempTabWnd.activity.id != _activityId)
            {
                continue;
            }
            tempTabWnd.refreshWindow(false);
        }
    }
    // 显示tab列表
    private void _showActivityTabList(bool _isHideWhenComplete)
    {
        // An empty tab list returns before any selection logic runs, so no tab gets selected.
        if (_m_lActivtyTabList == null || _m_lActivtyTabList.Count == 0)
        {
            return;
        }
        // 刷新所有
        WCGGGUIWndActivityTab tempTabWnd = null;
        for (int i = 0; i < _m_lActivtyTabList.Count; ++i)
        {
            tempTabWnd = _m_lActivtyTabList[i];
            if (tempTabWnd == null)
            {
                continue;
            }
            tempTabWnd.refreshWindow(_isHideWhenComplete);
        }
        // 进入时显示第一个
        if (_m_wSelectTab == null || !_m_wSelectTab.isCanShow())
        {
            for (int i = 0; i < _m_lActivtyTabList.Count; ++i)
            {
                // 如果是不可显示tab，那么不显示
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
    #endregion

    #region 方法(private)
    // 按钮点击
    private void _onClickCloseBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    // 设置选择活动
    private void _setSelectTabItem(long _activityId)
    {
        // Matches tabs by activity id and selects through the same path as a click, so an id that
        // is already selected or not found changes nothing.
        WCGGGUIWndActivityTab tempTabWnd = null;
        for (int i = 0; i < _m_lActivtyTabList.Count; ++i)
        {
            tempTabWnd = _m_lActivtyTabList[i];
            if (tempTabWnd == null)
            {
                continue;
            }
            if (tempTabWnd.activity != null && tempTabWnd.activity.id == _activityId)
            {
                _onClickSelectTabItem(tempTabWnd);
                break;
            }
        }
    }
    // 点击选择
    private void _onClickSelectTabItem(WCGGGUIWndActivityTab _tabWnd)
    {
        // A repeat click on the selected tab returns early, so setSelected(true) does not run
        // again. The old tab is deselected before the new one is selected, which hides the old
        // detail panel.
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
    #endregion

    #region 事件方法(private)

    // 玩家信息变化 红点显示
    private void _onPlayerInfoChg(params object[] _objs)
    {
        // Refreshes all items and tabs without hiding any; a selected tab that can no longer show
        // is still replaced by the tab-list step.
        _refreshWindow(false);
    }
    // 活动服务器信息变化
    private void _onActivityServerStateChg(params object[] _objs)
    {
        // _objs[0] must be the activity id boxed as a long; a boxed int would make the unboxing
        // cast throw.
        _refreshActivityItem((long)_objs[0]);
        _refreshActivityTabItem((long)_objs[0]);
    }
    // 活动信息跟新
    private void _onActivityUpdate(params object[] _objs)
    {
        _refreshActivityItem((long)_objs[0]);
        _refreshActivityTabItem((long)_objs[0]);
    }
    // 活动开始
    private void _onActivityStart(params object[] _objs)
    {
        long _activityId = (long)_objs[0];
        bool _isShowRedTip = false;

        WCGGGUIWndActivityPrefabItemWnd tempItemWnd = null;
        for (int i = 0; i < _m_lActivityItemList.Count; ++i)
        {
            tempItemWnd = _m_lActivityItemList[i];
            if (tempItemWnd != null && tempItemWnd.activity != null && tempItemWnd.activity.id == _activityId)
            {
                _isShowRedTip = true;
            }
        }
        WCGGGUIWndActivityTab tempTabWnd = null;
        for (int i = 0; i < _m_lActivtyTabList.Count; ++i)
        {
            tempTabWnd = _m_lActivtyTabList[i];
            // Tabs count only while isShow is true, whereas items count whether or not they are
            // visible.
            if (tempTabWnd != null && tempTabWnd.isShow && tempTabWnd.activity != null && tempTabWnd.activity.id == _activityId)
            {
                _isShowRedTip = true;
            }
        }

        // An activity that starts while shown in an item or a visible tab is marked read at once;
        // this handler refreshes no views itself.
        if (_isShowRedTip)
        {
            WCGActivityInfo tempInfo =  WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(_activityId);
            if (tempInfo != null)
            {
                tempInfo.isRead = true;
            }
        }
    }
    #endregion

    #region 活动详情tab结构
    /// <summary>
    /// Pairs one toggle with an activity and the asset info for its detail panel. The panel is
    /// created on first selection and kept in _m_wActivityLoadInfo for reuse until discard.
    /// </summary>
    public class WCGGGUIWndActivityTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
    {
        #region 属性(private)
        private WCGActivityInfo _m_aiActivity;
        private WCGCommonAssetPathInfo _m_piAssetPathInfo;
        private EWCGGGUIActivityWndType _m_eActivityWndType;
        private Transform _m_loadWndPos;
        private WCGGActivityWndLoadInfo _m_wActivityLoadInfo;
        /// <summary>
        /// Mirrors the latest setSelected call, so the load callback can tell whether the tab was
        /// deselected while its panel was loading.
        /// </summary>
        private bool _m_bIsSelected;
        #endregion

        #region  委托
        public Action<WCGGGUIWndActivityTab> clickSelectDelegate;
        #endregion

        #region 构造方法
        public WCGGGUIWndActivityTab(WCGGGUIActivityTabData _tabData, WCGActivityInfo _activity, Transform _loadWndPos) : base(_tabData.monoTab)
        {
            _m_aiActivity = _activity;
            _m_piAssetPathInfo = _tabData.assetPathInfo;
            _m_eActivityWndType = _tabData.type;
            _m_loadWndPos = _loadWndPos;
        }
        #endregion
        #region 属性 访问器(public)
        public WCGActivityInfo activity
        {
            get
            {
                return _m_aiActivity;
            }
        }
        #endregion
        #region 重载方法(protected)
        protected override void _onDiscard()
        {
            // Clearing the delegate stops later clicks from reaching the owning window, and
            // nulling the load info makes a pending load callback return early.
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
        #endregion

        #region 方法(public)
        public override void setSelected(bool _isSelect)
        {
            base.setSelected(_isSelect);
            _m_bIsSelected = _isSelect;
            // Selecting shows the panel and marks the activity read before recomputing the red
            // tip, so the tip reflects the read state. This needs a non-null activity; tabs in the
            // owner's list are only built with one.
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
        #endregion
        #region 方法(public)
        // 刷新列表
        public void refreshWindow(bool _isHideWhenComplete)
        {
            showRedTipNum(_m_aiActivity.isNeedShowRedTip() ? 1 : 0);
            // A tab that can show is shown. One that cannot is hidden, together with its detail
            // panel, only on a full refresh, so incremental refreshes leave it visible.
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
            if (_m_aiActivity == null)
            {
                return false;
            }
            return _m_aiActivity.isCanShow();
        }
        // 显示活动详情界面
        public void showActivityDetailWnd()
        {
            _showActivityDetailWnd();
        }
        #endregion

        #region 方法(private)
        // 显示隐藏详情面板
        private void _showActivityDetailWnd()
        {
            // Once created, the load info is reused: it is shown and refreshed with the current
            // activity instead of being loaded again.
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
        // 加载对应的详情面板
        private void _loadActivityDetailWnd()
        {
            _m_wActivityLoadInfo = new WCGGActivityWndLoadInfo(_m_aiActivity.id, _m_eActivityWndType, _m_piAssetPathInfo, _m_loadWndPos);
            _m_wActivityLoadInfo.load(() =>
            {
                // The callback can run after discard or deselection, so it checks in order: load
                // info dropped, load failed (logged), tab no longer selected (panel hidden). Only
                // a still-selected tab shows and refreshes the panel.
                if (_m_wActivityLoadInfo == null)
                {
                    return;
                }
                if (!_m_wActivityLoadInfo.isLoadSuccess())
                {
                    Debug.LogError("WCGGActivityWndLoadInfo load fail!");
                    return;
                }
                if (!_m_bIsSelected)
                {
                    _m_wActivityLoadInfo.hideWnd();
                    return;
                }
                _m_wActivityLoadInfo.showWnd();
                _m_wActivityLoadInfo.refreshWidow(_m_aiActivity);
            });
        }
        #endregion
    }


    #endregion
}
