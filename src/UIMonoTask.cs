/*
 * Drives the task-activity panel: a progress slider and label toward the current activity box, the
 * box widget, and the rows of the task list. When a task finishes, addTaskDoneSpeedTask starts an
 * animated counter for it and a self-requeuing refresh task. addTaskShowTarValue then raises that
 * counter's target step by step. refreshCurShowNum redraws progress from the animated sum until
 * every counter is done and reported, then redraws from the real score. A static serial shared by
 * all instances ties queued tasks to one run, and bumping it stops them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

///
/// WCGGGUIWndTaskActive
/// 任务活跃度的窗体对象
///
public class WCGGGUIWndTaskActive : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTaskActive>
{

    /// <summary>
    /// Progress inside the current box segment: the activity score minus the need_active_score of
    /// the previous box, or zero when there is none. For score 55 and a previous box needing 40,
    /// this holds 15.
    /// </summary>
    private long _m_iLastActive;                        // 领取盒子前 累计活跃值
    /// <summary>
    /// Size of the current box segment: the current box's need_active_score minus the previous
    /// box's. With boxes at 40 and 100 this is 60, so the label reads 15/60 and the slider shows
    /// 0.25.
    /// </summary>
    private long _m_iCurBoxIncrease;                    // 领取盒子后 累计活跃值
    /// <summary>
    /// Created in _onWndInitDone only when the mono has a box, so it may stay null.
    /// </summary>
    private WCGGGUIWndTaskActiveBoxItem _m_lBoxItem;
    /// <summary>
    /// One entry per task instance being animated in the current run; cleared in _checkAllTaskState
    /// once all of them are done and reported.
    /// </summary>
    private List<WCGGGUIWndTaskDoneValueChgTask> _m_lDoingValueChgTaskList = new List<WCGGGUIWndTaskDoneValueChgTask>();  // 当前正在动画的任务列表
    /// <summary>
    /// Set by the first addTaskDoneSpeedTask of a run and cleared when _checkAllTaskState ends it;
    /// selects the animated or the plain branch of refreshCurShowNum.
    /// </summary>
    private bool _m_bIsTaskDoing;                                                                                           // 当前任务动画是否完成

    // 构造方法
    public WCGGGUIWndTaskActive(WCGGGUIMonoTaskActive _wnd) : base(_wnd)
    {
    }

    // 显示窗口时执行
    protected override void _onShowWnd()
    {
        // Paired with the unregister in _onHideWnd, so the weekly label only listens while the
        // window is shown.
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);

        long iActive = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.ACTIVE_SCORE);
        long iOptActiveBox = (WCGSingleton<WCGTaskMgr>.instance.preActiveBox != null ? WCGSingleton<WCGTaskMgr>.instance.preActiveBox.need_active_score : 0);
        // Seeds the segment values so the first animated frame starts from the score at show time;
        // refreshBox recomputes them the same way.
        _m_iLastActive = iActive - iOptActiveBox;
        _m_iCurBoxIncrease = WCGSingleton<WCGTaskMgr>.instance.activeBox.boxRef.need_active_score - iOptActiveBox;
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onPlayerInfoChg);
    }

    // 窗口对象复位
    protected override void _onReset()
    {
        if (_m_lBoxItem != null)
        {
            _m_lBoxItem.resetWnd();
        }
    }

    // 窗口对象销毁
    protected override void _onDiscard()
    {
        // Bumping the shared serial makes every queued refresh and value task stop at its next
        // deal, so none of them touch this window after discard.
        _g_iTaskValueChgSerialize++;

        if (_m_lBoxItem != null)
        {
            _m_lBoxItem.discard();
        }
        _m_lBoxItem = null;
    }

    // 窗口对象初始化完成
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoActiveBox != null)
        {
            _m_lBoxItem = new WCGGGUIWndTaskActiveBoxItem(wnd.monoActiveBox);
            // Box clicks come back to _onClickBoxGroup.
            _m_lBoxItem.onClickBoxGroup += _onClickBoxGroup;
        }

        _m_bIsTaskDoing = false;
    }

    /// <summary>
    /// Starts the animation for one finished task; a second call for the same instance id only
    /// plays the sound. The refresh task is queued only when no run is active, after bumping the
    /// serial so leftover tasks from an earlier run stop. Value tasks added later in the same run
    /// capture the same serial and live alongside it.
    /// </summary>
    public void addTaskDoneSpeedTask(long _taskInstanceId, float _speed,int _particleCount)
    {
        playAudioAct();

        WCGGGUIWndTaskDoneValueChgTask tTask = _getTaskSpeedChgTask(_taskInstanceId);
        if (tTask == null)
        {
            if (_m_bIsTaskDoing == false)
            {
                _g_iTaskValueChgSerialize++;

                ALMonoTaskMgr.instance.addNextFrameTask(new WCGMonoTaskRefreshTask(this));
            }

            // Starts at value 0 and target 0; the target grows only through addTaskShowTarValue,
            // and _particleCount sizes the step counter that marks the task done.
            tTask = new WCGGGUIWndTaskDoneValueChgTask(_taskInstanceId, _speed, _particleCount);
            ALMonoTaskMgr.instance.addNextFrameTask(tTask);
            _m_lDoingValueChgTaskList.Add(tTask);

            _m_bIsTaskDoing = true;
        }
    }

    public void playAudioAct()
    {
        WCGPlayAudioMgr.instance.playClip(wnd.audioRedId);
    }

    /// <summary>
    /// Raises the target of this task's counter by _addNum and counts one step. It is ignored when
    /// no counter exists for the id, for example after the run ended and the list was cleared.
    /// </summary>
    public void addTaskShowTarValue(long _taskInstanceId, int _addNum)
    {
        playAudioAct();

        WCGGGUIWndTaskDoneValueChgTask tTask = _getTaskSpeedChgTask(_taskInstanceId);
        if (tTask != null)
        {
            tTask.addDoneValue(_addNum);
        }
    }

    /// <summary>
    /// Returns the first counter with the instance id, or null.
    /// </summary>
    protected WCGGGUIWndTaskDoneValueChgTask _getTaskSpeedChgTask(long _taskInstanceId)
    {
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            if (_m_lDoingValueChgTaskList[i].taskInstanceId == _taskInstanceId)
            {
                return _m_lDoingValueChgTaskList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Called on each refresh while a run is active. At most one finished task is reported per
    /// call, so tasks finishing together are reported on successive calls. With none waiting, the
    /// run ends only if every task in the list is both done and reported.
    /// </summary>
    protected void _checkAllTaskState()
    {
        WCGGGUIWndTaskDoneValueChgTask tTask = _getDoneValueChgAndNotShowTask();

        if (null == tTask)
        {
            // Equality means nothing is still climbing or waiting for steps; otherwise the run
            // stays alive.
            if (_m_lDoingValueChgTaskList.Count == _getDoneValueChgAndNotShowTaskCount())
            {
                // Cleared before refreshWindow so that its call to refreshCurShowNum takes the
                // refreshBox branch and redraws from the real score. The serial bump stops the
                // refresh task and all value tasks.
                _m_bIsTaskDoing = false;
                _g_iTaskValueChgSerialize++;

                refreshWindow();

                _m_lDoingValueChgTaskList.Clear();
            }
            return;
        }

        // Marking it with setSortShow after reporting keeps _getDoneValueChgAndNotShowTask from
        // returning the same task again.
        WCGGGUIWndDailyTask.instance.onTaskActiveMotionDone(tTask.taskInstanceId);
        tTask.setSortShow();
    }

    /// <summary>
    /// Counts tasks that are done and already reported; null entries are skipped.
    /// </summary>
    protected int _getDoneValueChgAndNotShowTaskCount()
    {
        int _count = 0;
        WCGGGUIWndTaskDoneValueChgTask tTask = null;
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            tTask = _m_lDoingValueChgTaskList[i];
            if (tTask == null)
            {
                continue;
            }

            if (!(tTask.isDone && tTask.itemSortShow))
            {
                continue;
            }

            ++_count;
        }
        return _count;
    }

    /// <summary>
    /// Returns the first task, in list order, that is done but not yet reported.
    /// </summary>
    protected WCGGGUIWndTaskDoneValueChgTask _getDoneValueChgAndNotShowTask()
    {
        WCGGGUIWndTaskDoneValueChgTask tTask = null;
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            tTask = _m_lDoingValueChgTaskList[i];
            if (tTask == null)
            {
                continue;
            }

            if (!(tTask.isDone && tTask.itemSortShow == false))
            {
                continue;
            }
            return tTask;
        }
        return null;
    }

    /// <summary>
    /// Sum of the animated values of all tasks in the run; it is fractional while a value is
    /// climbing.
    /// </summary>
    protected float _getTotalTaskFloatValue()
    {
        float fValue = 0f;
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            fValue += _m_lDoingValueChgTaskList[i].curValue;
        }
        return fValue;
    }

    protected float _getTotalTaskTargetValue()
    {
        float fValue = 0f;
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            fValue += _m_lDoingValueChgTaskList[i].targetValue;
        }
        return fValue;
    }

    public void refreshCurShowNum()
    {
        if (_m_bIsTaskDoing)
        {
            // Example: last 15 and two counters at 3.5 and 2.0 give 20.5, so the slider shows
            // 20.5/60. The label truncates the sum to int and shows 20/60.
            float fCurActive = _m_iLastActive + _getTotalTaskFloatValue();

            ALUGUICommon.setSliderScale(
                wnd.sldActive,
                Mathf.Clamp01(fCurActive / _m_iCurBoxIncrease));
            ALUGUICommon.setLabelTxt(wnd.txtActiveProgerss, string.Format("{0}/{1}", (_m_iLastActive + (int)_getTotalTaskFloatValue()), _m_iCurBoxIncrease));
            // Lets the box show as reached only once the animated value passes its need.
            onUpdateTaskActiveScore(true);

            _checkAllTaskState();
        }
        else
        {
            refreshBox();
        }
    }

    public void refreshBox()
    {
        // Plain branch: the box visuals follow the real score, not the animation.
        onUpdateTaskActiveScore(false);

        long iActive = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.ACTIVE_SCORE);
        long iOptActiveBox = (WCGSingleton<WCGTaskMgr>.instance.preActiveBox != null ? WCGSingleton<WCGTaskMgr>.instance.preActiveBox.need_active_score : 0);
        _m_iLastActive = iActive - iOptActiveBox;
        _m_iCurBoxIncrease = WCGSingleton<WCGTaskMgr>.instance.activeBox.boxRef.need_active_score - iOptActiveBox;

        // A reachable box fills the slider completely, whatever the ratio.
        if (WCGSingleton<WCGTaskMgr>.instance.activeBox.state == EWCGTaskState.REACH)
        {
            ALUGUICommon.setSliderScale(wnd.sldActive, 1f);
        }
        else
        {
            // Multiplying by 1f forces float division; the ratio is clamped to 0..1.
            ALUGUICommon.setSliderScale(wnd.sldActive, Mathf.Clamp01((_m_iLastActive * 1f) / _m_iCurBoxIncrease));
        }
        ALUGUICommon.setLabelTxt(wnd.txtActiveProgerss, string.Format("{0}/{1}", _m_iLastActive, _m_iCurBoxIncrease));
        _showBox();
    }

    /// <summary>
    /// Weekly label: the player's weekly score over the configured weekly maximum.
    /// </summary>
    public void refreshWindow()
    {
        ALUGUICommon.setLabelTxt(
            wnd.txtWeekActive,
            string.Format("{0}/{1}",
                WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.TASK_WEEK_ACTIVE_SCORE],
                WCGSingleton<WCGRefCoreMgr>.instance.general.task_weekly_active_max));

        // While a run is active this also advances _checkAllTaskState.
        refreshCurShowNum();
        _showBox();
    }

    private void _showBox()
    {
        if (_m_lBoxItem != null)
        {
            _m_lBoxItem.showWnd();
            _m_lBoxItem.setBox(WCGSingleton<WCGTaskMgr>.instance.activeBox);
        }
    }

    /// <summary>
    /// Converts the segment-relative value back to an absolute score by adding the previous box's
    /// need, because updateBoxState(float) compares it with the box's own need_active_score. With
    /// last 15, an animated sum of 5.5 and a previous box of 40, it passes 60.5.
    /// </summary>
    public void onUpdateTaskActiveScore(bool _animShow)
    {
        if (_m_lBoxItem != null)
        {
            long iOptActiveBox = (WCGSingleton<WCGTaskMgr>.instance.preActiveBox != null ? WCGSingleton<WCGTaskMgr>.instance.preActiveBox.need_active_score : 0);
            _m_lBoxItem.updateBoxState((_animShow ? (_m_iLastActive + _getTotalTaskFloatValue()) : _m_iLastActive) + iOptActiveBox);
        }
    }

    // 领取宝箱奖励
    public void onPickUpBoxReward(long _boxId, bool _isSuccess)
    {
        // After a successful claim, redraws from the box's stored state only, without comparing a
        // score.
        if (_isSuccess)
        {
            _m_lBoxItem.updateBoxState();
        }
    }

    /// <summary>
    /// A reachable box sends a claim request; any other state queues a detail window for that box.
    /// </summary>
    public void _onClickBoxGroup(WCGGGUIWndTaskActiveBoxItem _boxItem)
    {
        if (_boxItem == null || _boxItem.taskBox == null)
        {
            return;
        }

        if (_boxItem.taskBox.state == EWCGTaskState.REACH)
        {
            WCGSingleton<WCGTaskMgr>.instance.reqPickUpTaskActiveBoxPrize();
        }
        else
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueTaskActiveBoxDetailNode(_boxItem.taskBox));
        }
    }

    /// <summary>
    /// Arguments are ignored; only the weekly label is redrawn, and only while shown.
    /// </summary>
    private void _onPlayerInfoChg(params object[] _objs)
    {
        if ((wnd == null) || (isShow == false))
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtWeekActive, string.Format("{0}/{1}",
                WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.TASK_WEEK_ACTIVE_SCORE],
                WCGSingleton<WCGRefCoreMgr>.instance.general.task_weekly_active_max));
    }

    // 活跃度数字刷新不频繁。
    protected static int _g_iTaskValueChgSerialize = 1;

    /// <summary>
    /// Redraws progress on each deal and requeues itself through addNextFrameTask, until the shared
    /// serial differs from the one captured at construction.
    /// </summary>
    protected class WCGMonoTaskRefreshTask : _IALBaseMonoTask
    {
        private int _m_iSerialize;
        private WCGGGUIWndTaskActive _m_wWnd;

        public WCGMonoTaskRefreshTask( WCGGGUIWndTaskActive _wnd)
        {
            _m_iSerialize = _g_iTaskValueChgSerialize;
            _m_wWnd = _wnd;
        }

        public void deal()
        {
            // The serial check comes first, so a stale task neither redraws nor requeues and drops
            // out.
            if(_m_iSerialize != _g_iTaskValueChgSerialize)
            {
                return;
            }
            _m_wWnd.refreshCurShowNum();
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    /// <summary>
    /// Animated counter for one task instance. Its target grows as steps arrive, and deal moves the
    /// current value toward the target at a fixed speed.
    /// </summary>
    protected class WCGGGUIWndTaskDoneValueChgTask : _IALBaseMonoTask
    {
        private int _m_iSerialize;
        private long _m_lTaskInstanceId;
        private float _m_fCurValue;
        private float _m_fTargetValue;
        private float _m_fSpeed;
        private ALStepCounter _m_stStepCounter;
        private bool _m_bIsDone;
        private bool _m_bIsItemSortShow;

        public WCGGGUIWndTaskDoneValueChgTask(long _taskInstanceId, float _speed, int _particleCount)
        {
            _m_iSerialize = _g_iTaskValueChgSerialize;
            _m_lTaskInstanceId = _taskInstanceId;
            _m_fCurValue = 0f;
            _m_fTargetValue = 0f;
            _m_fSpeed = _speed;
            _m_stStepCounter = new ALStepCounter();
            // _setDone is registered as the counter's all-done delegate and is the only place
            // _m_bIsDone is set.
            _m_stStepCounter.chgTotalStepCount(_particleCount);
            _m_stStepCounter.regAllDoneDelegate(_setDone);
            _m_bIsDone = false;
            _m_bIsItemSortShow = false;
        }

        public long taskInstanceId
        {
            get { return _m_lTaskInstanceId; }
        }

        /// <summary>
        /// Requires both the done flag and a caught-up value. A task whose last step just raised
        /// the target stays not done until the animation reaches that target.
        /// </summary>
        public bool isDone
        {
            get
            {
                return _m_bIsDone && _m_fCurValue >= _m_fTargetValue;
            }
        }

        public float curValue
        {
            get { return _m_fCurValue; }
        }

        public float targetValue
        {
            get { return _m_fTargetValue; }
        }

        /// <summary>
        /// True only after setSortShow and once the value has caught up with the target.
        /// </summary>
        public bool itemSortShow
        {
            get
            {
                if (_m_bIsItemSortShow == false)
                {
                    return false;
                }

                if (_m_fCurValue < _m_fTargetValue)
                {
                    return false;
                }
                return true;
            }
        }

        public void addDoneValue(int _value)
        {
            _m_stStepCounter.addDoneStepCount();
            _m_fTargetValue += _value;
        }

        public void deal()
        {
            if (_m_iSerialize != _g_iTaskValueChgSerialize)
            {
                return;
            }

            if (_m_fTargetValue > _m_fCurValue)
            {
                // Uses unscaled time, so the climb ignores the game time scale. Example: speed 20
                // over a 0.05 s frame adds 1; any overshoot is clamped to the target.
                _m_fCurValue += _m_fSpeed * Time.unscaledDeltaTime;
                if (_m_fCurValue > _m_fTargetValue)
                {
                    _m_fCurValue = _m_fTargetValue;
                }
            }

            // Requeues even when caught up, since a later addDoneValue can raise the target again;
            // only a serial change ends it.
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }

        protected void _setDone()
        {
            _m_bIsDone = true;
        }

        public void setSortShow()
        {
            _m_bIsItemSortShow = true;
        }
    }
}

///
/// WCGGGUIWndTaskActiveBoxItem
///
public class WCGGGUIWndTaskActiveBoxItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTaskActiveBoxItem>
{
    private WCGGuiWndSprite _m_wtIconWnd;
    private WCGTaskBox _m_tbBox;
    private WCGButton _m_sGainRewardBtn;
    /// <summary>
    /// Set by the owning window; cleared both on init and on discard.
    /// </summary>
    public Action<WCGGGUIWndTaskActiveBoxItem> onClickBoxGroup = null;

    // 构造方法
    public WCGGGUIWndTaskActiveBoxItem(WCGGGUIMonoTaskActiveBoxItem _wnd) : base(_wnd)
    {
    }

    public WCGTaskBox taskBox
    {
        get { return _m_tbBox; }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    // 窗口对象复位
    protected override void _onReset()
    {
        if (_m_wtIconWnd != null)
        {
            _m_wtIconWnd.discardTexture();
        }
    }

    // 窗口对象销毁
    protected override void _onDiscard()
    {
        if (_m_wtIconWnd != null)
        {
            _m_wtIconWnd.discard();
        }
        _m_wtIconWnd = null;

        onClickBoxGroup = null;

        if (_m_sGainRewardBtn != null)
        {
            _m_sGainRewardBtn.discard();
        }
        _m_sGainRewardBtn = null;
    }

    // 窗口对象初始化完成
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.icon)
        {
            _m_wtIconWnd = new WCGGuiWndSprite(wnd.icon);
        }

        onClickBoxGroup = null;
        if (wnd.btnSelect != null)
        {
            _m_sGainRewardBtn = new WCGButton(wnd.btnSelect,_onClickSelectBox,1f);
        }
    }

    /// <summary>
    /// A null box hides the item; otherwise the icon, the needed-score label and the state visuals
    /// are refreshed.
    /// </summary>
    public void setBox(WCGTaskBox _taskBox)
    {
        if (wnd == null)
        {
            return;
        }

        _m_tbBox = _taskBox;

        if (_m_tbBox == null)
        {
            hideWnd();
            return;
        }

        if (_m_wtIconWnd != null)
        {
            _m_wtIconWnd.setTexture(_m_tbBox.boxRef.icon);
        }
        ALUGUICommon.setLabelTxt(wnd.txtNeedScore, _m_tbBox.boxRef.need_active_score);
        updateBoxState();
    }

    /// <summary>
    /// Shows the visual group matching the box's stored state (UNREACH, REACH or RECIEVED) and
    /// hides the other two.
    /// </summary>
    public void updateBoxState()
    {
        if (_m_tbBox == null)
        {
            return;
        }

        _showGoList(wnd.unReachStateShow, _m_tbBox.state == EWCGTaskState.UNREACH);
        _showGoList(wnd.reachStateShow, _m_tbBox.state == EWCGTaskState.REACH);
        _showGoList(wnd.receivedStateShow, _m_tbBox.state == EWCGTaskState.RECIEVED);
    }

    /// <summary>
    /// Animated variant. The unreached group shows while the passed score is below the box need,
    /// even if the stored state is already REACH. The reached and received groups appear only once
    /// the score reaches the need. Example: need 60 in state REACH shows unreached at 58.3 and
    /// reached at 60.
    /// </summary>
    public void updateBoxState(float _activeValue)
    {

        if (_m_tbBox == null)
        {
            return;
        }

        _showGoList(wnd.unReachStateShow, _activeValue < _m_tbBox.boxRef.need_active_score);
        _showGoList(wnd.reachStateShow, _m_tbBox.state == EWCGTaskState.REACH && _activeValue >= _m_tbBox.boxRef.need_active_score);
        _showGoList(wnd.receivedStateShow, _m_tbBox.state == EWCGTaskState.RECIEVED && _activeValue >= _m_tbBox.boxRef.need_active_score);
    }

    /// <summary>
    /// Null lists and null entries are skipped.
    /// </summary>
    private void _showGoList(List<GameObject> _goList, bool _show)
    {
        if (_goList == null)
        {
            return;
        }

        GameObject tGo = null;

        for (int i = 0; i < _goList.Count; ++i)
        {

            tGo = _goList[i];
            if (tGo == null)
            {
                continue;
            }

            ALUGUICommon.setGameObjEnable(tGo, _show);
        }
    }

    /// <summary>
    /// Ignores clicks before init or before a box is set.
    /// </summary>
    private void _onClickSelectBox()
    {
        if(wnd == null || _m_tbBox == null)
        {
            return;
        }

        if(onClickBoxGroup != null)
        {
            onClickBoxGroup(this);
        }
    }
}

/// <summary>
/// Container of task rows. _createItemWnd records each created row in _m_lTaskWndList, the list
/// every lookup here searches by task instance id or config id.
/// </summary>
public class WCGGGUIWndTaskGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoTaskItem, WCGGGUIMonoTaskGrid, WCGGGUIWndTaskItem>
{
    private List<WCGGGUIWndTaskItem> _m_lTaskWndList = new List<WCGGGUIWndTaskItem>();

    public WCGGGUIWndTaskGrid(WCGGGUIMonoTaskGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndTaskItem _createItemWnd(WCGGGUIMonoTaskItem _itemMono)
    {
        WCGGGUIWndTaskItem tWnd = new WCGGGUIWndTaskItem(_itemMono);
        if (tWnd != null)
        {
            _m_lTaskWndList.Add(tWnd);
        }
        return tWnd;
    }

    // 显示窗口时执行
    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    // 窗口对象复位
    protected override void _onReset()
    {
        _m_lTaskWndList.Clear();
    }

    // 窗口对象销毁
    protected override void _onDiscard()
    {
        _m_lTaskWndList.Clear();
    }

    // 窗口对象初始化完成
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }

    /// <summary>
    /// Task instances without a row get one, with the show animation when _animShow is true;
    /// existing rows get their state changed. Rows whose tasks are no longer in the manager's list
    /// are not removed here.
    /// </summary>
    public void setTaskList(WCGTaskMgr _mgr, bool _animShow)
    {
        if (_mgr == null)
        {
            return;
        }

        List<WCGTaskInfo> tListTask = _mgr.taskList;
        for (int i = 0; i < tListTask.Count; ++i)
        {
            _refreshItem(tListTask[i], _animShow);
        }

        // Sibling index equals position in _m_lTaskWndList, so screen order follows that list, not
        // the manager's task order.
        sortAllItem();
    }

    public void refreshItem(WCGTaskInfo _task)
    {
        _refreshItem(_task, true);
    }

    //任务项的动画播完
    public void onTaskActiveMotionDone(long _taskInstanceId)
    {
        // The row is dropped at once, without a hide animation.
        _removeTaskNoAnim(_taskInstanceId);
        WCGGGUIWndDailyTask.instance.checkNotTaskMarkShow();
    }

    /// <summary>
    /// The screen rect of the row of the task (by its config id), for tutorial notices; false with
    /// an empty rect when no row shows it.
    /// </summary>
    public bool getUIRectWithTaskID(long _taskId, out Rect _rect)
    {
        for (int i = 0; i < _m_lTaskWndList.Count; ++i)
        {
            if (_m_lTaskWndList[i] != null && _m_lTaskWndList[i].TaskId == _taskId)
            {
                return _structureRect(_m_lTaskWndList[i], out _rect);
            }
        }
        _rect = new Rect();
        return false;
    }

    // 排序所有任务项
    public void sortAllItem()
    {
        for (int i = 0; i < _m_lTaskWndList.Count; ++i)
        {
            _m_lTaskWndList[i].wnd.transform.SetSiblingIndex(i);
        }
    }

    protected void _refreshItem(WCGTaskInfo _task, bool _animShow)
    {
        if (_m_lTaskWndList == null)
        {
            return;
        }

        // Rows are matched by instance id, so repeated calls for one task update a single row
        // instead of adding duplicates.
        WCGGGUIWndTaskItem tTaskWnd = _getTaskItem(_task.instanceId);
        if (tTaskWnd == null)
        {
            tTaskWnd = addItemWnd();
            if (tTaskWnd == null)
            {
                return;
            }
            tTaskWnd.setTaskItem(_task);
            if (_animShow)
            {
                tTaskWnd.playNewTaskItemShow();
            }
        }
        else
        {
            // The state change receives the grid's targetRect.
            tTaskWnd.chgState(_task.state,wnd.targetRect);
        }
    }

    /// <summary>
    /// 切换
    /// </summary>
    /// <param name="_srcTaskInstanceId">原任务</param>
    /// <param name="_destTaskInstanceId">新任务</param>
    public void onSwitchTask(long _srcTaskInstanceId, long _destTaskInstanceId)
    {
        // The destination row is added only after the source row's hide animation finishes. When
        // no row exists for the source id, the callback never runs and no destination row is added
        // here; a destination that already has a row is left as is.
        _removeTask(_srcTaskInstanceId,() => {
            WCGTaskInfo tInfo = WCGSingleton<WCGTaskMgr>.instance.getTaskByInstanceId(_destTaskInstanceId);
            if (tInfo == null)
            {
                return;
            }

            WCGGGUIWndTaskItem tTaskWnd = _getTaskItem(_destTaskInstanceId);
            if (tTaskWnd == null)
            {
                tTaskWnd = addItemWnd();
                if (tTaskWnd == null)
                {
                    return;
                }
                tTaskWnd.setTaskItem(tInfo);
                tTaskWnd.playNewTaskItemShow();
            }
        });
    }

    public void onPickUpReward(long _taskInstanceId,Action _onDoneAction)
    {
        WCGGGUIWndTaskItem tTaskWnd = _getTaskItem(_taskInstanceId);
        if (tTaskWnd == null)
        {
            return;
        }
        // Without a row for the id, this returns and _onDoneAction is not called.
        tTaskWnd.onPickUpReward(wnd.targetRect, _onDoneAction);
    }

    private void _removeTask(long _taskInstanceId, Action _action)
    {
        if (_m_lTaskWndList == null)
        {
            return;
        }

        WCGGGUIWndTaskItem taskItemWnd = _getTaskItem(_taskInstanceId);
        if (taskItemWnd == null)
        {
            return;
        }
        // The row stays in the list, and findable, until the hide animation calls back; then it is
        // removed and discarded before _action runs.
        taskItemWnd.playTaskItemHide(()=> {
            if(taskItemWnd != null)
            {
                _m_lTaskWndList.Remove(taskItemWnd);
                taskItemWnd.discard();
            }

            if(_action != null)
            {
                _action();
            }
        });
    }

    private void _removeTaskNoAnim(long _taskInstanceId)
    {
        if (_m_lTaskWndList == null)
        {
            return;
        }

        WCGGGUIWndTaskItem taskItemWnd = _getTaskItem(_taskInstanceId);
        if (taskItemWnd == null)
        {
            return;
        }
        _m_lTaskWndList.Remove(taskItemWnd);
        taskItemWnd.discard();
    }

    /// <summary>
    /// Returns the first row with the instance id, or null; null rows are skipped.
    /// </summary>
    protected WCGGGUIWndTaskItem _getTaskItem(long _taskInstanceId)
    {
        if (_m_lTaskWndList == null)
        {
            return null;
        }

        WCGGGUIWndTaskItem taskWnd;
        for(int i = 0;i < _m_lTaskWndList.Count; ++i)
        {
            taskWnd = _m_lTaskWndList[i];
            if(taskWnd == null)
            {
                continue;
            }

            if(taskWnd.TaskInstanceId == _taskInstanceId)
            {
                return taskWnd;
            }
        }
        return null;
    }

    /// <summary>
    /// Same search, by config task id.
    /// </summary>
    protected WCGGGUIWndTaskItem _getTaskItemByTaskId(long _taskId)
    {
        if (_m_lTaskWndList == null)
        {
            return null;
        }

        WCGGGUIWndTaskItem taskWnd;
        for (int i = 0; i < _m_lTaskWndList.Count; ++i)
        {
            taskWnd = _m_lTaskWndList[i];
            if (taskWnd == null)
            {
                continue;
            }

            if (taskWnd.TaskId == _taskId)
            {
                return taskWnd;
            }
        }
        return null;
    }
}
