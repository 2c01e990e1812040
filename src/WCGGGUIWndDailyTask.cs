/*
 * Runs the daily task window: it shows the task list, the weekly active score panel with its
 * reward boxes, the free task-change counter with its reset countdown, and the button for taking a
 * new task. Task and player data come from the WCGTaskMgr and WCGPlayerMgr singletons. Message
 * handlers registered in _onShowWnd redraw the matching parts, and _onHideWnd unregisters the same
 * handlers. A per-frame task drives the countdowns and requests fresh box info when the weekly
 * timer runs out. Some results are held back while reward animations play: the busy flags, the
 * cached weekly score and the stored item notice are released only when the grid or the active
 * panel calls back.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// A single instance is reached through the static instance property, and the child windows it
/// builds are owned and discarded by it.
/// </summary>
public class WCGGGUIWndDailyTask : _AWCGGGUIBasicWnd<WCGGGUIMonoDailyTask>
{
    private WCGGGUIWndTaskGrid _m_wTaskGridWnd;
    private WCGGGUIWndTaskActive _m_wTaskActiveWnd;
    private WCGGGUIWndCommonRedTip _m_wNewTaskNumTip;
    private WCGParticleCache _m_cParticleCache;
    /// <summary>
    /// Captured from the container on show and written back on hide, so any move of the container
    /// while the window is open is undone.
    /// </summary>
    private Vector3 _m_vStarPos = Vector3.zero;
    /// <summary>
    /// Recomputed every frame in _weeklyActiveResetTimeTick from the manager's weekly deadline and
    /// the real-time clock.
    /// </summary>
    private long _m_lLeftWeeklyRemainTime;
    /// <summary>
    /// Starts true, so the weekly tick is idle until show clears it. It is set true again when the
    /// countdown reaches zero, so box info is requested once per expiry until the
    /// _onRetTaskActiveBoxInfo reply clears it.
    /// </summary>
    private bool _m_bIsStopWeeklyActiveRemainTime = true;

    /// <summary>
    /// Holds the last time value written to the reset-countdown label. It is compared with the
    /// truncated remaining time to decide whether to rewrite the label, and set to 0 when the
    /// window is built.
    /// </summary>
    private float _m_lfreeChangeTimesResetTimeShow;
    /// <summary>
    /// Format string for string.Format in _freeChangeTimeremainTimeUpdate. It is reloaded on each
    /// show.
    /// </summary>
    private string _m_sFreeChangeTimesResetTimeLang = string.Empty;

    private int _m_iTryAutoGetNewTaskTimes;                 // 试图自动获取日常任务的次数
    private bool _m_bIsReceivingReward;                     // 正在领取日常任务奖励。 仅仅是因为在做动画特效，在进行。所以禁止用户在动画做完之前不能再点领取

    private bool _m_bIsReplacingTask;                       // 正在替换日常任务。 仅仅是因为在做动画特效，在进行。

    // 上次周活跃度. 使打开这个界面时显示的不是最新的活跃度，得等到活跃动画播完，才显示最新
    private long _m_lLastWeeklyActive;

    // 任务活跃度宝箱出来的道具包，得等和任务活跃动画一同显示，所以得暂存
    private ZALSALIO.p003_NormalOp.ZALSALIO_003_052_OnGainItemList _m_getItemNoticeMsg;

    public WCGGGUIWndTaskActive taskActiveWnd { get { return _m_wTaskActiveWnd; } }
    public bool isReceivingReward { get { return _m_bIsReceivingReward; } set { _m_bIsReceivingReward = value; } }
    public bool isReplacingTask { get { return _m_bIsReplacingTask; } set { _m_bIsReplacingTask = value; } }
    public long lastWeeklyActive { get { return _m_lLastWeeklyActive; } }

    /// <summary>
    /// The constructor is protected, so other code reaches the window only through the static
    /// instance on the normal layer.
    /// </summary>
    protected WCGGGUIWndDailyTask() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoDailyTask.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoDailyTask.objName; }
    }

    /// <summary>
    /// Created eagerly; the getter's null check builds a new one only if this field has been
    /// cleared.
    /// </summary>
    private static WCGGGUIWndDailyTask _g_instance = new WCGGGUIWndDailyTask();

    public static WCGGGUIWndDailyTask instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndDailyTask();
            }
            return _g_instance;
        }
    }

    public WCGParticleCache paticleCache { get { return _m_cParticleCache; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    /// <summary>
    /// Handlers are registered before the task manager refresh and the list request further down,
    /// so replies that arrive after this point reach the window.
    /// </summary>
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_RET_TASK_INFO_LIST, _onRetTaskInfoList);
        WinMsg.RegisterMsg(WinMsgType.ON_NEW_TASK_ADD, _onNewTaskAdd);
        WinMsg.RegisterMsg(WinMsgType.ON_RET_REFRESH_TASK, _onRetTaskInfoList);
        WinMsg.RegisterMsg(WinMsgType.ON_TASK_UPDATE, _onTaskUpdate);   
        WinMsg.RegisterMsg(WinMsgType.ON_RET_TASK_ACTIVE_BOX_INFO, _onRetTaskActiveBoxInfo);
		WinMsg.RegisterMsg(WinMsgType.ON_TASK_REPLACE_REF_CHGED, _onTaskReplaceRefChged);
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        WinMsg.RegisterMsg(WinMsgType.ON_CONFIRM_SWITCH_TASK, _onConfirmSwitchTask);
        WinMsg.RegisterMsg(WinMsgType.ON_RET_PICK_UP_TASK_REWARD, _onRetPickUpTaskReward);
        // Starts the per-frame _update. It discards any earlier frame task first, so showing the
        // window again does not stack two ticks.
        _initUpdateTask();
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVE_BOX_FETCH_NUM_CHG, _onActiveBoxFetchNumChanged);

        // When the manager's countdown ends, a task refresh is requested. The handler must be
        // removed again in _onHideWnd because the manager lives on after the window closes.
        WCGSingleton<WCGTaskMgr>.instance.onRefreshReaminCountDonwEnd += _onRefreshReaminCountDonwEnd;

        _m_bIsReceivingReward = false;
        _m_bIsReplacingTask = false;

        _m_iTryAutoGetNewTaskTimes = 0;
        _m_bIsStopWeeklyActiveRemainTime = false;

        // Clears the flag that merges new-task messages, so a state left from an earlier session
        // cannot block refreshes.
        isNewTaskAdd = false;

        _m_getItemNoticeMsg = null;

        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.showWnd();
        }

        if (_m_wTaskActiveWnd != null)
        {
            _m_wTaskActiveWnd.showWnd();
        }

        if (_m_wNewTaskNumTip != null)
        {
            _m_wNewTaskNumTip.showWnd();
        }

		WCGSingleton<WCGTaskMgr>.instance.refreshAllTask();
        // The first draw runs without item animation; later message-driven redraws pass true.
        _refreshAllWnd(false);

        if (wnd.rectContainer != null)
        {
            _m_vStarPos = wnd.rectContainer.localPosition;
        }

		// 检查是否存在待确认替换的任务，如果存在，则显示。
		WCGTaskInfo _willReplaceTask = WCGSingleton<WCGTaskMgr>.instance.getBeConfirmedReplaceTask();
        // A task waiting for replace confirmation takes priority and is queued as a popup.
        // Otherwise the list is requested only when there are no tasks and the daily remaining
        // time has run out. Example: taskCount 0 and leftDailyTaskRemainTime 0 give one
        // reqTaskList call, and the counter becomes 1.
        if (_willReplaceTask != null)
		{
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueTaskReplaceConfirmNode(_willReplaceTask));									
		}
        else if (_m_iTryAutoGetNewTaskTimes == 0 && WCGSingleton<WCGTaskMgr>.instance.taskCount == 0 && WCGSingleton<WCGTaskMgr>.instance.leftDailyTaskRemainTime <= 0)           
        {
            _m_iTryAutoGetNewTaskTimes++;
            WCGSingleton<WCGTaskMgr>.instance.reqTaskList();
        }

        // 打开界面时，可能会马上增加了活跃度。所以得记忆打开界面时的活跃度，得等到结算期间的活跃箱子得一起飞出来就同步。
        _recordWndShowWeeklyActive();
        
        _m_sFreeChangeTimesResetTimeLang = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*task_change_free_times_reamin_time");
    }

    /// <summary>
    /// Mirrors _onShowWnd. Each unregister passes the same delegate that was registered, so no
    /// handler keeps firing into a hidden window.
    /// </summary>
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_TASK_INFO_LIST, _onRetTaskInfoList);
        WinMsg.UnregisterMsg(WinMsgType.ON_NEW_TASK_ADD, _onNewTaskAdd);
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_REFRESH_TASK, _onRetTaskInfoList);
        WinMsg.UnregisterMsg(WinMsgType.ON_TASK_UPDATE, _onTaskUpdate);
		WinMsg.UnregisterMsg(WinMsgType.ON_RET_TASK_ACTIVE_BOX_INFO, _onRetTaskActiveBoxInfo);
		WinMsg.UnregisterMsg(WinMsgType.ON_TASK_REPLACE_REF_CHGED, _onTaskReplaceRefChged);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_CONFIRM_SWITCH_TASK, _onConfirmSwitchTask);
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_PICK_UP_TASK_REWARD, _onRetPickUpTaskReward);
        _discardUpdateTask();
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVE_BOX_FETCH_NUM_CHG, _onActiveBoxFetchNumChanged);

        WCGSingleton<WCGTaskMgr>.instance.onRefreshReaminCountDonwEnd -= _onRefreshReaminCountDonwEnd;
        if (wnd.rectContainer != null)
        {
            wnd.rectContainer.localPosition = _m_vStarPos;
        }

        // Closes the replace-confirm and box-detail popups that may have been opened from this
        // window.
        WCGGGUIWndTaskReplaceConfirm.instance.hideWnd();
        WCGGGUIWndBoxDetail.instance.hideWnd();

        // Drops any item notice still held, so it is not shown on a later opening.
        _m_getItemNoticeMsg = null;
    }

    protected override void _onReset()
    {
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.resetWnd();
        }

        if (_m_wTaskActiveWnd != null)
        {
            _m_wTaskActiveWnd.resetWnd();
        }

        if (_m_wNewTaskNumTip != null)
        {
            _m_wNewTaskNumTip.resetWnd();
        }
    }

    /// <summary>
    /// Each child is discarded and its field nulled. The null checks in show, reset and refresh
    /// then skip it until _onWndInitDone builds it again.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.discard();
        }
        _m_wTaskGridWnd = null;

        if (_m_wTaskActiveWnd != null)
        {
            _m_wTaskActiveWnd.discard();
        }
        _m_wTaskActiveWnd = null;

        if (_m_cParticleCache != null)
        {
            _m_cParticleCache.discard();
        }
        _m_cParticleCache = null;

        if (_m_wNewTaskNumTip != null)
        {
            _m_wNewTaskNumTip.discard();
        }
        _m_wNewTaskNumTip = null;

        _m_getItemNoticeMsg = null;
    }

    /// <summary>
    /// The particle cache is built only when both its parent and its prefab exist. Each child
    /// window wraps its mono part only if that part is present, and both close buttons share one
    /// handler.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd) { return; }

        // 创建飞星星用的
        if (null != wnd.goldSfxParent && null != wnd.particlePrefab)
        {
            _m_cParticleCache = new WCGParticleCache(wnd.goldSfxParent);
            _m_cParticleCache.init(wnd.particlePrefab);
        }
 
        if (wnd.monoTaskGrid != null)
        {
            _m_wTaskGridWnd = new WCGGGUIWndTaskGrid(wnd.monoTaskGrid);
        }
       
		if (wnd.monoTaskActive != null)
        {
            _m_wTaskActiveWnd = new WCGGGUIWndTaskActive(wnd.monoTaskActive);
        }

        if (wnd.monoNewTaskRedTip != null)
        {
            _m_wNewTaskNumTip = new WCGGGUIWndCommonRedTip(wnd.monoNewTaskRedTip);
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);        
        ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickCloseButton);       
        ALUGUICommon.combineBtnClick(wnd.btnGetNewTask, _onClickGetNewTask);
        _m_lfreeChangeTimesResetTimeShow = 0;
    }

    /// <summary>
    /// Returns the screen rect of a task's grid item. The result is false with an empty rect when
    /// there is no grid or the grid cannot find the task. The out parameter must be set on every
    /// path, hence the assignment before the final return.
    /// </summary>
    public bool getUIRectWithTaskID(long _taskId, out Rect _rect)
    {
        if (_m_wTaskGridWnd != null && _m_wTaskGridWnd.getUIRectWithTaskID(_taskId, out _rect))
        {
            return true;
        }
        _rect = new Rect();
        return false;
    }

    /// <summary>
    /// Copies the gained items into a new notice tagged with the task active box source. The notice
    /// is held until tryAddItemNotice forwards it, and hide or discard drop it. A second call
    /// replaces a notice not yet forwarded.
    /// </summary>
    public void saveGetItemNotice(ZALSALIO.p003_NormalOp.ZALSALIO_003_062_OnGainItemList _info)
    {
        _m_getItemNoticeMsg = new ZALSALIO.p003_NormalOp.ZALSALIO_003_052_OnGainItemList();
        _m_getItemNoticeMsg.getItemList().AddRange(_info.getItemList());
        _m_getItemNoticeMsg.setGetItemSource((int)EWCGGameEvent.TASK_ACTIVEBOX);  // 设置来源
    }

    /// <summary>
    /// Redraws in this order: the grid from the task manager, the no-task mark, the active panel,
    /// the free-change text and countdown, then the new-task button and its red tip.
    /// </summary>
    private void _refreshAllWnd(bool _animShow)
    {
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.setTaskList(WCGSingleton<WCGTaskMgr>.instance, _animShow);
        }
        else
        {
            Debug.LogError("_m_wTaskGridWnd == null");
        }
        _onDataChg();

        if (_m_wTaskActiveWnd != null)
        {
            _m_wTaskActiveWnd.refreshWindow();
        }

        _showLeftFreeTimes();
        _showGetNewTask();
    }

    private void _showGetNewTask()
    {
        // The button shows only while the player's NEW_TASK_NUM is above 0. For example, 0 hides
        // it and 2 shows it.
        ALUGUICommon.setGameObjEnable(wnd.btnGetNewTask, WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.NEW_TASK_NUM] > 0);
        _showNewTaskNumTip();
    }

    private void _showLeftFreeTimes()
    {
        // Free changes left are the configured free count minus the player's switch count, clamped
        // at 0. Example: config 3 and 5 switches give -2, which is shown as 0.
        int _leftCount = WCGSingleton<WCGRefCoreMgr>.instance.general.daily_task_free_change_nun - (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.TASK_SWITCH_NUM];
        if (_leftCount < 0)
        {
            _leftCount = 0;
        }
        ALUGUICommon.setLabelTxt(wnd.txtFreeChangeTaskTimes, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*daily_task_change_free_times", _leftCount));
        // Updates the countdown now rather than waiting for the next frame tick.
        _freeChangeTimeremainTimeUpdate(WCGSingleton<WCGTaskMgr>.instance.leftDailyTaskRemainTime);
    }

    private void _showNewTaskNumTip()
    {
        if (_m_wNewTaskNumTip != null)
        {
            _m_wNewTaskNumTip.showRedTipNum((int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.NEW_TASK_NUM]);
        }
    }    

    private void _onDataChg()
    {
        ALUGUICommon.setGameObjEnable(wnd.rectNonTaskMark, WCGSingleton<WCGTaskMgr>.instance.taskCount == 0);
    }

    /// <summary>
    /// Redraws only the one task item, then updates the no-task mark.
    /// </summary>
    private void _refreshWindow(WCGTaskInfo _task)
    {
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.refreshItem(_task);
        }
        else
        {
            Debug.LogError("_m_wTaskGridWnd == null");
        }
        _onDataChg();       
    }

    public void checkNotTaskMarkShow()
    {
        ALUGUICommon.setGameObjEnable(wnd.rectNonTaskMark, WCGSingleton<WCGTaskMgr>.instance.taskCount == 0);
    }

    // 动画结束。项目中任务活跃动画结束
    public void onTaskActiveMotionDone(long _taskInstanceId)
    {
        // The grid ends the item's animation and re-sorts, then the held item notice is queued.
        // Only after that is the reward lock cleared, so claiming stays blocked until the whole
        // sequence has run.
        _m_wTaskGridWnd.onTaskActiveMotionDone(_taskInstanceId);
        _m_wTaskGridWnd.sortAllItem();

        tryAddItemNotice();

        _m_bIsReceivingReward = false;
    }

    /// <summary>
    /// Forwards the held notice at most once; the field is nulled, so a second call does nothing.
    /// </summary>
    public void tryAddItemNotice()
    {
        if (_m_getItemNoticeMsg != null)
        {
            WCGSingleton<WCGPlayerMgr>.instance.getItemNoticeMgr.addNotice(_m_getItemNoticeMsg);
            _m_getItemNoticeMsg = null;   // 传完就需要清空
        }
    }

    // 记忆打开界面的时候的周活跃度
    private void _recordWndShowWeeklyActive()
    {
        _m_lLastWeeklyActive = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.TASK_WEEK_ACTIVE_SCORE];
    }

    // *************************** LSHMessage ***************************
    private void _onRetTaskInfoList(params object[] _objs)
    {
        WCGSingleton<WCGTaskMgr>.instance.clearNewestTask();
        _refreshAllWnd(true);
    }

    /// <summary>
    /// True while a next-frame refresh is pending. _onNewTaskAdd uses it to merge bursts of
    /// messages.
    /// </summary>
    private bool isNewTaskAdd;
    // recevice the msg of the new task add
    private void _onNewTaskAdd(params object[] _objs)
    {
        // Several ON_NEW_TASK_ADD messages in one frame lead to a single redraw on the next frame.
        // For example, with three messages the first schedules the refresh and the other two
        // return here.
        if (isNewTaskAdd)
        {
            return;
        }
        isNewTaskAdd = true;
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(()=>{
            WCGSingleton<WCGTaskMgr>.instance.clearNewestTask();
            _refreshAllWnd(true);
            isNewTaskAdd = false;
        }));       
    }

    private void _onTaskUpdate(params object[] _objs)
    {
        // Expects a WCGTaskInfo in slot 0; the as cast passes null to the grid refresh if the slot
        // holds another type.
        WCGTaskInfo _task = _objs[0] as WCGTaskInfo;
        _refreshWindow(_task);
    }

    private void _onRetTaskActiveBoxInfo(params object[] _objs)
    {
        // The fresh box info restarts the weekly countdown that stopped at zero.
        _m_bIsStopWeeklyActiveRemainTime = false;
        if (_m_wTaskActiveWnd != null)
        {
            _m_wTaskActiveWnd.refreshBox();            
        }
    }

    private void _onClickCloseButton(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueMainReuseNode));
    }

    // 领取任务
    private void _onClickGetNewTask(GameObject _go)
    {
        // Checks the client-side cap first. The button is hidden before the request so it cannot
        // be clicked again; it reappears only when _showGetNewTask sees NEW_TASK_NUM above 0
        // during a full redraw. Example: with 5 tasks and a cap of 5, a tip is shown and the
        // method returns.
        if (WCGSingleton<WCGTaskMgr>.instance.taskCount >= WCGSingleton<WCGRefCoreMgr>.instance.general.daily_task_max_num)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*daily_task_num_reach_max"));
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.btnGetNewTask, false);
        WCGSingleton<WCGTaskMgr>.instance.reqAddNewTask();
    }

    private void _onRetPickUpBoxReward(params object[] _objs)
    {
        long _targetValue = (long)_objs[0];
        bool _isFinalBox = (bool)_objs[1];

        if (_m_wTaskActiveWnd != null)
        {
            _m_wTaskActiveWnd.onPickUpBoxReward(_targetValue, _isFinalBox);     
        }
    }

    // 获得替换任务通知
    private void _onTaskReplaceRefChged(params object[] _objs)
    {
        // Slot 0 must hold a boxed long instance id, because the unboxing cast fails for other
        // types. Nothing is queued if the task is unknown or has no replacement id.
        WCGTaskInfo _willReplaceTask = WCGSingleton<WCGTaskMgr>.instance.getTaskByInstanceId((long)_objs[0]);
        if (_willReplaceTask == null || _willReplaceTask.toReplaceTaskId == 0) { return; }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueTaskReplaceConfirmNode(_willReplaceTask));			
    }

    private void _onPlayerInfoChg(params object[] _objs)
    {
        // Ignored unless the window is built and shown. It reloads the list without animation and
        // updates the free-change text and red tip, but not the new-task button's visibility.
        if (null == wnd || false == isShow) { return; }
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.setTaskList(WCGSingleton<WCGTaskMgr>.instance, false);
        }
        _showLeftFreeTimes();
        _showNewTaskNumTip();
    }

    private void _onConfirmSwitchTask(params object[] _objs)
    {
        if (_m_wTaskGridWnd != null)
        {
            // Passes the two boxed long ids from slots 0 and 1 to the grid.
            _m_wTaskGridWnd.onSwitchTask((long)_objs[0], (long)_objs[1]);
        }
    }

    private void _onRetPickUpTaskReward(params object[] _objs)
    {
        if (_m_wTaskGridWnd != null)
        {
            // The grid receives _recordWndShowWeeklyActive as a callback, so the cached weekly
            // score moves to the new value only when the grid invokes it.
            _m_wTaskGridWnd.onPickUpReward((long)_objs[0], _recordWndShowWeeklyActive);   // 延时传delegate
        }
    }

    /// <summary>
    /// Handle for the per-frame call that drives _update, created in _initUpdateTask and discarded
    /// on hide.
    /// </summary>
    private WCGMonoTaskFrameCall _m_ftFrameTask;
    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    private void _initUpdateTask()
    {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    private void _update()
    {
        _weeklyActiveResetTimeTick();
        _freeChangeTimeremainTimeUpdate(WCGSingleton<WCGTaskMgr>.instance.leftDailyTaskRemainTime);
    }

    private void _freeChangeTimeremainTimeUpdate(float _leftTime)
    {
        if (null == wnd) { return; }

        // At zero or below, only the text is scaled to 0; its container keeps the scale it had.
        // Positive times show both at scale 1 and format the time through SecondsToTime_Two.
        if (_leftTime <= 0)
        {
            ALUGUICommon.setUIObjScale(wnd.txtFreeTimeResetRemain, 0);
            return;
        }
        if ((int)_leftTime != _m_lfreeChangeTimesResetTimeShow)
        {
            _m_lfreeChangeTimesResetTimeShow = _leftTime;
            ALUGUICommon.setUIObjScale(wnd.rectFreeTimeResetRemain, 1);
            ALUGUICommon.setUIObjScale(wnd.txtFreeTimeResetRemain, 1);
            ALUGUICommon.setLabelTxt(wnd.txtFreeTimeResetRemain, string.Format(_m_sFreeChangeTimesResetTimeLang, LANRARIATimeUtil.SecondsToTime_Two(_leftTime)));
        }            
    }

    private void _weeklyActiveResetTimeTick()
    {
        if (_m_bIsStopWeeklyActiveRemainTime)
        {
            return;
        }               

        // weeklyActiveRemainTime is used as a deadline on the real-time clock. Example: deadline
        // 5000 at time 4990 leaves 10 and the tick goes on; at 5000 the result is 0, so the tick
        // stops and box info is requested once.
        _m_lLeftWeeklyRemainTime = WCGSingleton<WCGTaskMgr>.instance.weeklyActiveRemainTime - (long)Time.realtimeSinceStartup;
        if (_m_lLeftWeeklyRemainTime <= 0)
        {
            _m_bIsStopWeeklyActiveRemainTime = true;
            WCGSingleton<WCGTaskMgr>.instance.reqTaskActiveBoxInfo();
            return;
        }
    }
    
    private void _onActiveBoxFetchNumChanged(params object[] _objs)
    {
        if (_m_wTaskActiveWnd != null)
        {
            _m_wTaskActiveWnd.refreshBox();
        }
    }

    private void _onRefreshReaminCountDonwEnd(long _leftTime)
    {
        // The remaining time passed in is not used; any countdown end triggers a refresh request.
        WCGSingleton<WCGTaskMgr>.instance.reqRefreshTask();
    }

    //播放活跃任务飞星星，和动画时间差
    //自身动作结束时，飞星星飞过去了，并播放任务活跃度动作
    public void regActiveItemShowTask(long _taskInstanceId, int _addNum)
    {
        // Does nothing when the active panel was not built.
        if (_m_wTaskActiveWnd != null)
        {
            _m_wTaskActiveWnd.addTaskShowTarValue(_taskInstanceId,_addNum);
        }
    }
    //修改时间长度
    //每份任务时长总和有上限。如果自身任务时间没有用完。让其飞星星
    public void addTaskValueChgTask(long _taskInstanceId, float _speed, int _particleCount)
    {
        if (_m_wTaskActiveWnd != null)
        {
            // Forwards speed and particle count for this task's animation to the active panel, if
            // one exists.
            _m_wTaskActiveWnd.addTaskDoneSpeedTask(_taskInstanceId, _speed, _particleCount);
        }
    }

}
