/*
 * Animates the experience a player gains from guild donations on a level panel. Each donation
 * operation id gets one value-change task, which eases its amount toward a target that
 * addTaskShowTarValue raises. While tasks run, a per-frame refresh task redraws the level, slider
 * and text from the last real level and experience plus the sum of every task's current value, and
 * levels up in steps when that total overflows. Two serial counters tie pending frame tasks to the
 * window: raising a serial makes each task that captured the old value stop on its next run. Once
 * every task is finished and marked shown, the panel switches back to the player's real level and
 * experience and the list is cleared. A donation reply message separately plays a fade-in that
 * chains into a fade-out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndGuildPlayerLevel : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGuildPlayerLevel>
{
    /// <summary>
    /// Built only when the mono has a player icon, so every use checks for null first.
    /// </summary>
    WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    //正在处理的捐献数值变化任务
    List<WCGGGUIWndDonateDoneValueChgTask> _m_lDoingValueChgTaskList;
    /// <summary>
    /// True from the first task of a batch until _checkAllTaskState finds every task finished and
    /// shown; while true, refreshes animate instead of reading player data.
    /// </summary>
    bool _m_bIsTaskDoing;
    /// <summary>
    /// Real level and experience captured by the last non-animated refresh; the animation always
    /// starts from these two values.
    /// </summary>
    long _m_lLastShowLevel;
    long _m_lLastShowExp;
    /// <summary>
    /// Threshold for the level last looked up; below 1 means there is no table entry, and the text
    /// then shows the exp_max string.
    /// </summary>
    long _m_lUpLevelExp;
    float _m_fNowExp;
    long _m_lUpCostExp;
    WCGExplevelRefObj _m_expLevelRef;
    /// <summary>
    /// Last whole experience value written during animation, so the slider and text are rewritten
    /// only when the integer part changes.
    /// </summary>
    float showExp;
    /// <summary>
    /// Starts at 1 and only increases; donation and refresh tasks capture it when they are created
    /// and stop once it has moved on.
    /// </summary>
    int _m_iDonateReqValueChgSerialize = 1;
    /// <summary>
    /// Raised by each animation request and on discard, so only the newest WCGMonoDoneAnimTask may
    /// fire its callback.
    /// </summary>
    int _m_iAnimPlaySerializeId = 1;

    public WCGGGUIWndGuildPlayerLevel(WCGGGUIMonoGuildPlayerLevel _wnd) : base(_wnd)
    {
    }

    public int animPlaySerializeId { get { return _m_iAnimPlaySerializeId; } }
    public int donateReqValueChgSerialize { get { return _m_iDonateReqValueChgSerialize; } }

    protected override void _onShowWnd()
    {
        if (null != _m_wPlayerIcon)
        {
            _m_wPlayerIcon.showWnd();
            _m_wPlayerIcon.setSelfInfo();
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_wPlayerIcon)
            _m_wPlayerIcon.resetWnd();
    }

    protected override void _onDiscard()
    {
        // Raising both serials makes pending refresh and animation tasks stop rescheduling, and
        // makes value-change tasks run their done callback and end.
        _m_iDonateReqValueChgSerialize++;
        _m_iAnimPlaySerializeId++;
        if (null != _m_wPlayerIcon)
            _m_wPlayerIcon.discard();
        _m_wPlayerIcon = null;

        WinMsg.UnregisterMsg(WinMsgType.ON_RET_GUILD_DO_DONATE, _onRetGuildDoDonate);
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        if (null != wnd.monoPlayerIcon)
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);

        // The task list and the donation message handler are set up only after the mono exists;
        // _onDiscard removes the handler.
        _m_lDoingValueChgTaskList = new List<WCGGGUIWndDonateDoneValueChgTask>();
        WinMsg.RegisterMsg(WinMsgType.ON_RET_GUILD_DO_DONATE, _onRetGuildDoDonate);
    }

    // 经验增长表现，超过当前等级经验时递归升级
    void _playExpLerp(long _curLevel, long _curExp, float _totoalAddExp)
    {
        // Looks the threshold up again on each call; with no entry or a threshold below 1 it
        // returns and leaves the display unchanged.
        _m_lUpLevelExp = 0;
        _m_expLevelRef = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(_curLevel);
        if (null != _m_expLevelRef)
            _m_lUpLevelExp = _m_expLevelRef.levle_exp;

        if (_m_lUpLevelExp < 1)
            return;

        // _m_lLastShowLevel is not updated here, so after the recursion passes that level the
        // label is rewritten on each call.
        if (_curLevel != _m_lLastShowLevel)
            ALUGUICommon.setLabelTxt(wnd.txtLevel, _curLevel);

        // Example: level 5 with threshold 100, curExp 80 and 50 added gives a cost of 20 and a
        // total of 130, not below 100. The else branch keeps 30 and recurses at level 6 from 0.
        // With a threshold of 200 there, the slider shows 0.15 and the text reads 30/200.
        _m_lUpCostExp = _m_lUpLevelExp - _curExp;
        _m_fNowExp = _curExp + _totoalAddExp;
        long nowExp = (long)_m_fNowExp;
        if (nowExp < _m_lUpLevelExp)
        {
            if (nowExp != showExp)
            {
                ALUGUICommon.setSliderScale(wnd.sldExp, _m_lUpLevelExp > 0 ? Mathf.Clamp01(_m_fNowExp / _m_lUpLevelExp) : 1f);
                ALUGUICommon.setLabelTxt(wnd.txtExp, _m_lUpLevelExp > 0 ? string.Format("{0}/{1}", nowExp, _m_lUpLevelExp) : WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*exp_max"));
                showExp = nowExp;
            }
        }
        else
        {
            // Removes what this level consumed; when the added amount exactly equals the cost,
            // nothing is left, so no level-up happens and the display is left as it was.
            _totoalAddExp -= _m_lUpCostExp;
            if (_totoalAddExp > 0)
            {
                _curLevel++;
                _curExp = 0;
                _playExpLerp(_curLevel, _curExp, _totoalAddExp);
            }
        }
    }

    public void refreshCurShowLevelExp()
    {
        // Called every frame by WCGMonoLevelExpRefreshTask and once more from _checkAllTaskState
        // when a batch ends.
        if (_m_bIsTaskDoing)
        {
            _playExpLerp(_m_lLastShowLevel, _m_lLastShowExp, _getTotalTaskFloatValue());
            // May end the batch, which clears the flag and re-enters this method so it reads real
            // data.
            _checkAllTaskState();
        }
        else
        {
            _refreshExpAndLevel();
        }
    }

    void _refreshExpAndLevel()
    {
        // Stores the real values as the starting point for the next animated batch.
        _m_lLastShowLevel = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];
        _m_lLastShowExp = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.P_EXP);
        ALUGUICommon.setLabelTxt(wnd.txtLevel, _m_lLastShowLevel);

        _m_lUpLevelExp = 0;
        WCGExplevelRefObj expRef = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(_m_lLastShowLevel);
        if (null != expRef)
            _m_lUpLevelExp = expRef.levle_exp;

        // Multiplying by 1f forces float division; for example, 30 of 200 gives 0.15, and with no
        // threshold the bar is full.
        float progress = _m_lUpLevelExp > 0 ? Mathf.Clamp01(_m_lLastShowExp * 1f / _m_lUpLevelExp) : 1f;
        ALUGUICommon.setSliderScale(wnd.sldExp, progress);
        ALUGUICommon.setLabelTxt(wnd.txtExp, _m_lUpLevelExp < 1 ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*exp_max") : string.Format("{0}/{1}", _m_lLastShowExp, _m_lUpLevelExp));
    }

    void _onRetGuildDoDonate(params object[] _objs)
    {
        // Each donation reply restarts the fade-in; when it completes, its callback requests the
        // fade-out.
        _playAnim(GuildPlayerLevelAnimType.FADE_IN);
    }

    void _playAnim(GuildPlayerLevelAnimType _animType)
    {
        // Nothing happens while hidden, and no serial is raised, so a pending completion task ends
        // through its own isShow check.
        if (null == wnd || !isShow)
            return;

        EWCGGuildPlayerLevelAnimData animData = wnd.getAnimData(_animType);
        if (null == animData)
            return;

        // Raised before scheduling, so the new completion task captures the new id and any earlier
        // callback still waiting, such as a queued fade-out, is dropped.
        _m_iAnimPlaySerializeId++;
        Action onDone = null;
        // Only FADE_IN has a follow-up; FADE_OUT ends the chain.
        if (_animType == GuildPlayerLevelAnimType.FADE_IN)
        {
            onDone = () => { _playAnim(GuildPlayerLevelAnimType.FADE_OUT); };
        }
        _playAnim(animData.animName, animData.durationTime, onDone);
    }

    void _playAnim(string _animName, float _animTime, Action _onDoneAction)
    {
        if (null == wnd)
            return;

        // Without wnd.anim the callback runs at once, so a fade-in request goes straight on to the
        // fade-out request.
        if (null == wnd.anim)
        {
            if (null != _onDoneAction)
                _onDoneAction();
            return;
        }

        wnd.anim.Play(_animName);
        // A completion task is queued only when there is a callback to run.
        if (null != _onDoneAction)
            ALMonoTaskMgr.instance.addMonoTask(new WCGMonoDoneAnimTask(this, _animTime, _onDoneAction));
    }

    void _playExpShake()
    {
        if (null == wnd || !isShow)
            return;

        if (null != _m_wPlayerIcon)
            _m_wPlayerIcon.playExpIconShake();
    }

    public void playExpShake()
    {
        _playExpShake();
    }

    public void addDonateDoneSpeedTask(long _donateOpId, float _speed, int _particleCount, Action _onDoneAction)
    {
        playAudioAct();
        WCGGGUIWndDonateDoneValueChgTask task = _getExpSpeedChgTask(_donateOpId);
        // A repeated op id only plays the sound; the existing task is kept.
        if (null == task)
        {
            // Only the first task of a batch raises the serial, which stops any older refresh
            // loop, and starts one new per-frame refresh task; later tasks join the running batch.
            if (!_m_bIsTaskDoing)
            {
                _m_iDonateReqValueChgSerialize++;
                ALMonoTaskMgr.instance.addNextFrameTask(new WCGMonoLevelExpRefreshTask(this));
            }
            task = new WCGGGUIWndDonateDoneValueChgTask(_donateOpId, this, _speed, _particleCount, _onDoneAction);
            // Scheduled for the next frame and listed so that refreshes can sum its value and
            // addTaskShowTarValue can find it by op id.
            ALMonoTaskMgr.instance.addNextFrameTask(task);
            _m_lDoingValueChgTaskList.Add(task);
            _m_bIsTaskDoing = true;
        }
    }

    public void playAudioAct()
    {
        WCGPlayAudioMgr.instance.playClip(wnd.audioRedId);
    }

    public void addTaskShowTarValue(long _donateOpId, int _addNum)
    {
        // Called once for each arriving amount: it adds to that donation's target and counts one
        // step. An unknown op id only plays the sound and the shake.
        playAudioAct();
        _playExpShake();
        WCGGGUIWndDonateDoneValueChgTask task = _getExpSpeedChgTask(_donateOpId);
        if (null != task)
            task.addDoneValue(_addNum);
    }

    protected WCGGGUIWndDonateDoneValueChgTask _getExpSpeedChgTask(long _donateReqId)
    {
        // Linear search that returns the first task with a matching op id.
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            if (_m_lDoingValueChgTaskList[i].donateReqOpId == _donateReqId)
                return _m_lDoingValueChgTaskList[i];
        }
        return null;
    }

    protected void _checkAllTaskState()
    {
        // Marks at most one finished task as shown per call, so with per-frame refreshes finished
        // tasks are marked one frame apart.
        WCGGGUIWndDonateDoneValueChgTask task = _getDoneValueChgAndNotShowTask();
        if (null == task)
        {
            // The batch ends only when every listed task is both finished and marked shown.
            if (_m_lDoingValueChgTaskList.Count == _getDoneValueChgAndNotShowTaskCount())
            {
                // The flag is cleared before refreshing so the refresh reads real player data; the
                // serial change ends the per-frame refresh loop.
                _m_bIsTaskDoing = false;
                _m_iDonateReqValueChgSerialize++;
                refreshCurShowLevelExp();
                _m_lDoingValueChgTaskList.Clear();
            }
            return;
        }
        task.setSortShow();
    }

    protected WCGGGUIWndDonateDoneValueChgTask _getDoneValueChgAndNotShowTask()
    {
        WCGGGUIWndDonateDoneValueChgTask task = null;
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            task = _m_lDoingValueChgTaskList[i];
            // Skips tasks that are still moving or still waiting for steps, and tasks already
            // marked.
            if (null == task || !task.isDone || task.itemSortShow)
                continue;
            return task;
        }
        return null;
    }

    protected int _getDoneValueChgAndNotShowTaskCount()
    {
        int count = 0;
        WCGGGUIWndDonateDoneValueChgTask task = null;
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            task = _m_lDoingValueChgTaskList[i];
            if (null == task || !task.isDone || !task.itemSortShow)
                continue;
            count++;
        }
        return count;
    }

    protected float _getTotalTaskFloatValue()
    {
        float total = 0f;
        for (int i = 0; i < _m_lDoingValueChgTaskList.Count; ++i)
        {
            // Includes finished tasks, whose value stays at their target, so the animated total
            // does not drop during a batch.
            total += _m_lDoingValueChgTaskList[i].curValue;
        }
        return total;
    }

    // 动画播放完成回调任务
    class WCGMonoDoneAnimTask : _IALBaseMonoTask
    {
        /// <summary>
        /// Serial captured at creation and compared with the window's animPlaySerializeId on every
        /// run.
        /// </summary>
        int _m_iSerialize;
        WCGGGUIWndGuildPlayerLevel _m_wWnd;
        Action _m_dDoneAnimAction;
        float _m_fStartTime;
        float _m_fDurationTime;

        public WCGMonoDoneAnimTask(WCGGGUIWndGuildPlayerLevel _wnd, float _durationTime, Action _doneAction)
        {
            _m_iSerialize = _wnd.animPlaySerializeId;
            _m_wWnd = _wnd;
            _m_dDoneAnimAction = _doneAction;
            // Real time since startup is used, so the wait ignores Time.timeScale.
            _m_fStartTime = Time.realtimeSinceStartup;
            _m_fDurationTime = _durationTime;
        }

        public void deal()
        {
            // Ends without calling the action when the window is gone or hidden, or when a newer
            // animation has started.
            if (null == _m_wWnd || !_m_wWnd.isShow)
                return;

            if (_m_iSerialize != _m_wWnd.animPlaySerializeId)
                return;

            // Example: a 0.5 s duration started at 10.0 fires on the first run after 10.5; until
            // then the task re-queues itself each frame.
            if (Time.realtimeSinceStartup - _m_fStartTime > _m_fDurationTime)
            {
                if (null != _m_dDoneAnimAction)
                    _m_dDoneAnimAction();
                return;
            }

            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    // 每帧刷新等级经验显示
    protected class WCGMonoLevelExpRefreshTask : _IALBaseMonoTask
    {
        int _m_iSerialize;
        WCGGGUIWndGuildPlayerLevel _m_wWnd;

        public WCGMonoLevelExpRefreshTask(WCGGGUIWndGuildPlayerLevel _wnd)
        {
            // The loop runs until this captured serial differs, which happens when the batch ends
            // or the window is discarded.
            _m_iSerialize = _wnd.donateReqValueChgSerialize;
            _m_wWnd = _wnd;
        }

        public void deal()
        {
            if (_m_iSerialize != _m_wWnd.donateReqValueChgSerialize)
                return;

            _m_wWnd.refreshCurShowLevelExp();
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    // 捐献完成后的数值变化任务
    protected class WCGGGUIWndDonateDoneValueChgTask : _IALBaseMonoTask
    {
        /// <summary>
        /// A later change to the window's serial makes deal run the done callback and end.
        /// </summary>
        int _m_iSerialize;
        long _m_lDonateReqOpId;
        float _m_fCurValue;
        float _m_fTargetValue;
        float _m_fSpeed;
        /// <summary>
        /// Sized to the particle count, with _setDone registered as its all-done delegate.
        /// </summary>
        ALStepCounter _m_stStepCounter;
        bool _m_bIsDone;
        bool _m_bIsItemSortShow;
        WCGGGUIWndGuildPlayerLevel _m_wWnd;
        Action _m_dOnDoneAction;

        public WCGGGUIWndDonateDoneValueChgTask(long _donateOpId, WCGGGUIWndGuildPlayerLevel _wnd, float _speed, int _particleCount, Action _onDoneAction)
        {
            _m_iSerialize = _wnd.donateReqValueChgSerialize;
            _m_lDonateReqOpId = _donateOpId;
            // Both values start at 0; only addDoneValue raises the target.
            _m_fCurValue = 0f;
            _m_fTargetValue = 0f;
            _m_fSpeed = _speed;
            _m_wWnd = _wnd;
            _m_dOnDoneAction = _onDoneAction;
            _m_stStepCounter = new ALStepCounter();
            _m_stStepCounter.chgTotalStepCount(_particleCount);
            _m_stStepCounter.regAllDoneDelegate(_setDone);
            _m_bIsDone = false;
            _m_bIsItemSortShow = false;
        }

        public long donateReqOpId { get { return _m_lDonateReqOpId; } }
        /// <summary>
        /// Finished means the counter has reported done and the shown value has caught up with the
        /// target.
        /// </summary>
        public bool isDone { get { return _m_bIsDone && _m_fCurValue >= _m_fTargetValue; } }
        public float curValue { get { return _m_fCurValue; } }
        public float targetValue { get { return _m_fTargetValue; } }
        /// <summary>
        /// A mark only counts once the value has caught up.
        /// </summary>
        public bool itemSortShow { get { return _m_bIsItemSortShow && _m_fCurValue >= _m_fTargetValue; } }

        public void addDoneValue(int _value)
        {
            _m_stStepCounter.addDoneStepCount();
            _m_fTargetValue += _value;
        }

        public void deal()
        {
            if (_m_iSerialize != _m_wWnd.donateReqValueChgSerialize)
            {
                if (null != _m_dOnDoneAction)
                    _m_dOnDoneAction();
                return;
            }

            if (_m_fTargetValue > _m_fCurValue)
            {
                // Example: at speed 100 per second with a 0.02 s unscaled delta, 2 is added per
                // frame; at 49 of a target of 50, the next step gives 51, which is clamped to 50.
                _m_fCurValue += _m_fSpeed * Time.unscaledDeltaTime;
                // Only overshoot after all particles have arrived ends the task. Otherwise it keeps
                // polling and lets it resume when more value is added.
                if (_m_fCurValue > _m_fTargetValue)
                {
                    _m_fCurValue = _m_fTargetValue;
                    if (_m_bIsDone)
                    {
                        if (null != _m_dOnDoneAction)
                            _m_dOnDoneAction();
                        return;
                    }
                }
            }

            // Re-queued each frame until one of the returns above, including while it waits for
            // more steps with nothing to add.
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }

        protected void _setDone()
        {
            _m_bIsDone = true;
        }

        public void setSortShow()
        {
            // Set by _checkAllTaskState, one task per call.
            _m_bIsItemSortShow = true;
        }
    }
}
