/*
 * Holds the client's daily task list, the current activity-score reward box and a countdown to the
 * next daily task refresh, and sends task requests to the game server. init clears state, starts a
 * frame task that drives the countdown, computes the active box and subscribes to resource
 * changes; clear resets those fields and detaches both the subscription and the frame task. Server
 * replies rebuild or patch _m_lTaskList by instance id and notify the UI through WinMsg. Changes
 * to the fetched count, box info replies and activity-score changes all recompute the box through
 * onUpdateActiveBox. Deadlines are stored as absolute values on Time.realtimeSinceStartup, so the
 * frame update only subtracts the current time.
 */
using System;
using System.Collections.Generic;
using Common;
using ZALSALIO.p012_TaskOp;
using OBLANOR.p012_TaskOp;
using UnityEngine;

public class WCGTaskMgr : WCGSingleton<WCGTaskMgr>
{

    /// <summary>
    /// Called with 0 when the daily refresh countdown reaches zero. clear sets it to null, so
    /// listeners must subscribe after init.
    /// </summary>
    public System.Action<long> onRefreshReaminCountDonwEnd;
    List<WCGTaskInfo> _m_lTaskList = null;  //实际任务Obj数据列表
    WCGTaskBox _m_abActiveBox = null;  //当前活跃任务
    WCGTaskActiveBoxRefObj _m_pabPreActiveBox = null; //上一个任务活跃度宝箱模型数据
    int _m_iFetchedNum = 0; //已经领取活跃度宝箱个数
    List<long> _m_lNewTaskList = null;//新任务通知模型数据
    /// <summary>
    /// An absolute deadline in seconds on the realtimeSinceStartup clock, not a duration; _update
    /// derives the seconds left from it.
    /// </summary>
    long _m_lRefreshTaskRemainTime = 0;  //刷新任务剩余时间
    /// <summary>
    /// Set in onRetTaskActiveBoxInfo as an absolute time on the realtimeSinceStartup clock, so
    /// readers must subtract the current time to get seconds left. clear does not reset it.
    /// </summary>
    long _m_lWeeklyActiveRemainTime = 0;  //本周任务剩余时间
    long _m_lLeftDailyTaskRemainTime = 0;  //距离下日每日任务剩余时间-倒计时
    /// <summary>
    /// While true, _update leaves the countdown untouched. It starts true and is set to false by
    /// setRemainRefreshTaskRefreshTime.
    /// </summary>
    bool _m_bIsStopDailyTaskRemainTime = true;

    WCGMonoTaskFrameCall _m_ftFrameTask = null; //帧回调Task

    /***************************************** Property ******************************************/
    public long taskCount
    {
        get
        {
            return _m_lTaskList.Count;
        }
    }

    public WCGTaskBox activeBox
    {
        get
        {
            return _m_abActiveBox;
        }
    }

    public WCGTaskActiveBoxRefObj preActiveBox
    {
        get
        {
            return _m_pabPreActiveBox;
        }
    }

    public List<WCGTaskInfo> taskList
    {
        get
        {
            return _m_lTaskList;
        }
    }

    public int fetchedNum
    {
        get
        {
            return _m_iFetchedNum;
        }
    }

    public long weeklyActiveRemainTime
    {
        get
        {
            return _m_lWeeklyActiveRemainTime;
        }
    }



    public long leftDailyTaskRemainTime
    {
        get
        {
            return _m_lLeftDailyTaskRemainTime;
        }
    }

    public void init()
    {
        // clear runs first and removes the resource handler and frame task, so a repeated init
        // does not stack handlers or frame tasks.
        clear();
        //这里初始化 每日免费刷新倒计时 的 Task
        _initUpdateTask();

        // With the fetched count just reset to 0, this computes the first box against the current
        // activity score.
        onUpdateActiveBox();
        // From now on the box is recomputed whenever ACTIVE_SCORE changes.
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onResourceCountChg;
    }

    public void clear()
    {        
        _m_lTaskList = new List<WCGTaskInfo>();
        _m_abActiveBox = null;
        _m_pabPreActiveBox = null;
        _m_iFetchedNum = 0;
        _m_lNewTaskList = new List<long>();
        _m_lLeftDailyTaskRemainTime = 0;
        _m_bIsStopDailyTaskRemainTime = true;

        // Subscriptions made before init are dropped here.
        onRefreshReaminCountDonwEnd = null;

        if (WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg != null)
        {
            WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onResourceCountChg;
        }

        // Stops the frame task, so the countdown freezes until init creates a new one.
        _discardUpdateTask();
    }

    #region UI Update Action

    void _discardUpdateTask()
    {
        if(_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }

        // Nulling the handle makes a second discard a no-op.
        _m_ftFrameTask = null;
    }

    void _initUpdateTask()
    {
        _discardUpdateTask();
        // Any previous frame task is discarded first, so only one task drives _update at a time.
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    void _update()
    {
        if (_m_bIsStopDailyTaskRemainTime)
            return;

        // Seconds left equal the deadline minus whole seconds since startup. For example, a
        // deadline of 3700 at 100.6 s gives 3700 - 100 = 3600.
        _m_lLeftDailyTaskRemainTime = _m_lRefreshTaskRemainTime - (long)Time.realtimeSinceStartup;
        if (_m_lLeftDailyTaskRemainTime <= 0)
        {
            // The flag is set before the callback so the callback fires once per countdown, with 0
            // as the remaining time.
            _m_bIsStopDailyTaskRemainTime = true;
            if (null != onRefreshReaminCountDonwEnd)
                onRefreshReaminCountDonwEnd(0);
            return;
        }
    }
    #endregion

    /********************************************* 任 务 *********************************************/
    public void clearNewestTask()
    {
        if (null != _m_lNewTaskList)
            _m_lNewTaskList.Clear();
    }

    public void tryShowNewTaskNotice(System.Action _doneAction)
    {
        // With nothing pending, _doneAction runs at once instead of after the notice scene closes.
        if(null == _m_lNewTaskList || _m_lNewTaskList.Count == 0)
        {
            if (null != _doneAction)
                _doneAction();
            return;
        }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueNewTaskNoticeNode(_m_lNewTaskList));
        // _doneAction is registered to run when the notice scene quits.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewTaskNotice>.instance.regQuitDelegate(_doneAction);

        // Each pending notice is shown once; later calls take the immediate path until
        // onAddNewTaskNotice fills the list again.
        _m_lNewTaskList.Clear();
    }

    public void refreshAllTask()
    {
        WCGTaskInfo item = null;
        for (int i = 0; i < _m_lTaskList.Count; ++i)
        {
            item = _m_lTaskList[i];
            if (item == null)
                continue;
            item.refreshState();
        }
    }

    public WCGTaskInfo getBeConfirmedReplaceTask()
    {
        WCGTaskInfo item = null;
        for (int i = 0; i < _m_lTaskList.Count; ++i)
        {
            item = _m_lTaskList[i];
            if (item == null)
                continue;

            // Returns the first task in list order with a positive toReplaceTaskId, or null.
            if (item.toReplaceTaskId > 0)
            {
                return item;
            }
        }
        return null;
    }



    /********************************************* 离线数据管理 *********************************************/
    /// <summary>
    ///  3.1 刷新请求返回-设置重置任务倒计时
    /// </summary>
    /// <param name="_remianSec"></param>
    public void setRemainRefreshTaskRefreshTime(long _remianSec)
    {
        //Start
        _m_lLeftDailyTaskRemainTime = _remianSec > 0 ? _remianSec : 0;  //安全检查措施
        // Negative input is clamped to 0, so the next _update ends the countdown at once. The
        // duration is then turned into a deadline; for example, 3600 s left at 500 s since startup
        // gives 4100.
        _m_lRefreshTaskRemainTime = _m_lLeftDailyTaskRemainTime + (long)Time.realtimeSinceStartup;
        // Restarts the countdown even if it had already finished.
        _m_bIsStopDailyTaskRemainTime = false;
    }

    //返回是否有完成的任务
    public bool checkHasReachTask()
    {
        WCGTaskInfo item = null;
        for (int i = 0; i < _m_lTaskList.Count; ++i)
        {
            item = _m_lTaskList[i];
            if (null == item || item.state != EWCGTaskState.REACH)
                continue;
            return true;
        }

        return false;
    }

    public bool checkHasActiveBoxReward()
    {
        return  _m_abActiveBox != null && _m_abActiveBox.state == EWCGTaskState.REACH;
    }

    /********************************************* 消息 *********************************************/
    /// <summary>
    ///  返回任务列表
    /// </summary>
    /// <param name="_msg"></param>
    public void onRetTaskList(ZALSALIO_012_001_RetTaskList _msg)
    {
        // Resets the refresh countdown from the reply's remaining seconds.
        setRemainRefreshTaskRefreshTime(_msg.getReaminSec());
        //Start
        _m_bIsStopDailyTaskRemainTime = false;

        // Rebuilds the whole list. Null entries and tasks whose ref id has no taskMap config are
        // skipped, so the list can be shorter than the reply.
        _m_lTaskList.Clear();
        ZALSALIO_TaskInfo info = null;
        WCGTaskRefObj refObj = null;
        for (int i = 0; i < _msg.getTaskInfos().Count; ++i)
        {
            info = _msg.getTaskInfos()[i];
            if (null == info)
                continue;
            refObj = WCGRefCoreMgr.instance.taskMap.getRef(info.getTaskRefId());
            if (refObj == null)
                continue;

            _m_lTaskList.Add(new WCGTaskInfo(info, refObj));
        }

        WinMsg.SendMsg(WinMsgType.ON_RET_TASK_INFO_LIST);//通知UI 任务列表更新
    }

    /// <summary>
    ///  新任务添加 -- 每日11：20添加新任务
    /// </summary>
    /// <param name="_taskInfos"></param>
    public void onNewTaskAdd(ZALSALIO_TaskInfo _taskInfos)
    {
        // A task with an unknown ref id is ignored and no UI message is sent.
        WCGTaskRefObj refObj = WCGRefCoreMgr.instance.taskMap.getRef(_taskInfos.getTaskRefId());
        if (null == refObj)
            return;

        WCGTaskInfo info = new WCGTaskInfo(_taskInfos, refObj);
        _m_lTaskList.Add(info);

        WinMsg.SendMsg(WinMsgType.ON_NEW_TASK_ADD);//通知UI 任务列表添加
    }

    /// <summary>
    ///  任务被移除
    /// </summary>
    /// <param name="_instanceId"></param>
    public void onTaskRemoved(long _instanceId)
    {
        // Removes the task without sending any UI message.
        WCGTaskInfo item = getTaskByInstanceId(_instanceId);
        if (item != null)
            _m_lTaskList.Remove(item);
    }

    /// <summary>
    /// 任务的每日活跃任务宝箱领取数量改变
    /// </summary>
    /// <param name="_fetchNum"></param>
    public void onTaskActiveFetchNumUpdated(int _fetchNum)
    {
        // An unchanged count returns early, so neither the box nor the UI is refreshed.
        if (_m_iFetchedNum == _fetchNum)
            return;

        _m_iFetchedNum = _fetchNum;
        onUpdateActiveBox();

        WinMsg.SendMsg(WinMsgType.ON_ACTIVE_BOX_FETCH_NUM_CHG);//通知UI 活动任务数量改变
    }

    /// <summary>
    /// 任务进度改变
    /// </summary>
    /// <param name="_counter"></param>
    public void onTaskCounterChged(long _instanceId, long _counter)
    {
        WCGTaskInfo item = getTaskByInstanceId(_instanceId);
        if (null == item)
            return;

        // The UI message goes out only when setCounter reports a change.
        if (item.setCounter(_counter))  //刷新任务进度 算法逻辑自动
        {
            WinMsg.SendMsg(WinMsgType.ON_TASK_UPDATE, new object[] { item });//通知UI 任务列表更新
        }
    }

    /// <summary>
    /// 任务活跃度宝箱返回
    /// </summary>
    /// <param name="_msg"></param>
    public void onRetTaskActiveBoxInfo(ZALSALIO_012_003_RetTaskActiveBoxInfo _msg)
    {
        // Stores remaining week seconds plus the current startup time; for example, 86400 s at 120
        // s gives 86520.
        _m_lWeeklyActiveRemainTime = _msg.getReaminWeekSec() + (long)Time.realtimeSinceStartup; ;
        _m_iFetchedNum = _msg.getFetchedNum();

        // The box is recomputed even if the fetched count is unchanged, unlike in
        // onTaskActiveFetchNumUpdated.
        onUpdateActiveBox();

        WinMsg.SendMsg(WinMsgType.ON_RET_TASK_ACTIVE_BOX_INFO);//通知UI 任务列表更新
    }

    /// <summary>
    /// 任务换取
    /// </summary>
    /// <param name="_instanceId"></param>
    /// <param name="_toReplaceRefId"></param>
    public void onTaskReplaceRefChged(long _instanceId, long _toReplaceRefId)
    {
        WCGTaskInfo item = getTaskByInstanceId(_instanceId);
        if (null == item)
            return;

        item.setToReplaceTaskId(_toReplaceRefId);
        WinMsg.SendMsg(WinMsgType.ON_TASK_REPLACE_REF_CHGED, new object[] { _instanceId });//通知UI 指定任务列表换取
    }

    /// <summary>
    /// 返回领取任务活跃度宝箱
    /// </summary>
    /// <param name="_boxId"></param>
    /// <param name="_success"></param>
    public void onRetPickUpTaskActiveBoxPrize(long _boxId, bool _success)
    {

    }

    /// <summary>
    /// 通知每日凌晨添加新任务
    /// </summary>
    /// <param name="_taskRefs"></param>
    public void onAddNewTaskNotice(List<long> _taskRefs)
    {
        if (null == _m_lNewTaskList)
            _m_lNewTaskList = new List<long>();

        // The pending list is replaced, not appended to, so a notice not yet displayed is lost.
        _m_lNewTaskList.Clear();
        _m_lNewTaskList.AddRange(_taskRefs);

        WinMsg.SendMsg(WinMsgType.ON_NEW_TASK_NOTICE);
    }

    /// <summary>
    /// 获取指定热点活跃任务
    /// </summary>
    /// <param name="_index"></param>
    public WCGTaskActiveBoxRefObj getActiveBoxRef(int _index)
    {
        if (_index < 0)
            return null;

        // Indexes inside the config return the configured box itself; larger indexes get an
        // extrapolated copy of the last entry.
        int iSrcRefCount = WCGRefCoreMgr.instance.activityBoxRefList.Count;
        WCGTaskActiveBoxRefObj result = null;
        if(_index < iSrcRefCount)
        {
            result = WCGRefCoreMgr.instance.activityBoxRefList[_index];
        }
        else
        {
            //当奖励索引超出已经设定的配置之后采用的计算方法
            //按最后两档配置的分数差值递推
            int iLastNeedScore = 0;
            // The step is the score gap between the last two entries. With one entry the step is
            // 0, so every extra index repeats the last score.
            if(iSrcRefCount >= 2)
            {
                iLastNeedScore = WCGRefCoreMgr.instance.activityBoxRefList[iSrcRefCount - 1].need_active_score - WCGRefCoreMgr.instance.activityBoxRefList[iSrcRefCount - 2].need_active_score;
            }

            // A copy of the last config entry, so the shared config keeps its need_active_score.
            WCGTaskActiveBoxRefObj lastRef = WCGRefCoreMgr.instance.activityBoxRefList[iSrcRefCount - 1];
            result = new WCGTaskActiveBoxRefObj { id = lastRef.id, name = lastRef.name, desc = lastRef.desc, desc_args = lastRef.desc_args, reward_id = lastRef.reward_id, icon = lastRef.icon };
            // With need scores 10, 30 and 60 the step is 30: index 3 gives 60 + 0 * 30 = 60, index
            // 4 gives 90, and index 5 gives 120.
            result.need_active_score = WCGRefCoreMgr.instance.activityBoxRefList[iSrcRefCount - 1].need_active_score + (_index - iSrcRefCount) * iLastNeedScore;
        }
        return result;
    }

    /// <summary>
    /// Recomputes the previous and current reward boxes from _m_iFetchedNum, then sets the current
    /// box's state from the player's ACTIVE_SCORE.
    /// </summary>
    void onUpdateActiveBox()
    {
        // 之前活跃点任务
        _m_pabPreActiveBox = _m_iFetchedNum > 0 ? getActiveBoxRef(_m_iFetchedNum - 1) : null;
        // 当前活跃点任务
        WCGTaskActiveBoxRefObj currRef = getActiveBoxRef(_m_iFetchedNum);
        // When no config is found, the box is left unchanged.
        if (null == currRef)
            return;

        //任务Obj为空 则创建
        if (_m_abActiveBox == null)
            _m_abActiveBox = new WCGTaskBox(currRef);
        else
            _m_abActiveBox.refresh(currRef);//刷新数据

        //设置任务状态
        EWCGTaskState newState = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.ACTIVE_SCORE) >= currRef.need_active_score ? EWCGTaskState.REACH : EWCGTaskState.UNREACH;
        // The UI is notified only when setState reports a change. For example, a score of 45
        // against a need of 40 gives REACH.
        if (_m_abActiveBox.setState(newState))//判断是否成功设置了
        {
            //通知UI 活动任务状态改变
            WinMsg.SendMsg(WinMsgType.ON_TASK_ACTIVE_BOX_STATE_CHG);
        }
    }

    /******************************主界面任务计数操作*********************************/
    public int getFinishTaskNum()
    {
        int finishNum = 0;
        WCGTaskInfo taskInfo = null;
        for (int i = 0; i < _m_lTaskList.Count; i++)
        {
            taskInfo = _m_lTaskList[i];
            // Counts tasks in REACH state; for example, REACH, UNREACH, REACH gives 2.
            if (taskInfo.state == EWCGTaskState.REACH)
            {
                finishNum++;
            }
        }
        return finishNum;
    }

    public WCGTaskInfo getTaskByIndex(int _index)
    {
        // Out-of-range indexes return null instead of throwing.
        if (_index < 0 || _index >= _m_lTaskList.Count)
            return null;
        return _m_lTaskList[_index];
    }

    public WCGTaskInfo getTaskByInstanceId(long _instanceId)
    {
        WCGTaskInfo item = null;
        for (int i = 0; i < _m_lTaskList.Count; ++i)
        {
            item = _m_lTaskList[i];
            // Returns the first match on instance id. The removal, progress and replace handlers
            // all find their task through this method.
            if (item.instanceId == _instanceId)
            {
                return item;
            }
        }

        return null;
    }

    public WCGTaskInfo getFirstTaskByTaskId(long _taskId)
    {
        WCGTaskInfo item = null;
        for (int i = 0; i < _m_lTaskList.Count; ++i)
        {
            item = _m_lTaskList[i];
            if (item == null)
                continue;

            // Matches on the config id in refData, not the instance id, so the first of several
            // tasks sharing a config is returned.
            if (item.refData.id == _taskId)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取已经完成的任务
    /// </summary>
    /// <param name="_taskId"></param>
    /// <returns></returns>
    public WCGTaskInfo getFirstReachTask(long _taskId)
    {
        WCGTaskInfo item = null;
        for (int i = 0; i < _m_lTaskList.Count; ++i)
        {
            item = _m_lTaskList[i];
            // Like getFirstTaskByTaskId, but only REACH tasks can match.
            if (item == null || item.state != EWCGTaskState.REACH)
            {
                continue;
            }

            if (item.refData.id == _taskId)
            {
                return item;
            }
        }

        return null;
    }

    /************************界面功能按钮红点计数操作*****************************/
    public int getTaskRedTip()
    {
        int result = 0;
        // A finished refresh countdown adds one, each REACH task adds one, and a REACH box adds
        // one. For example, a finished countdown, two finished tasks and a ready box give 4. After
        // clear the countdown value is 0, so that first count applies until a list reply sets it.
        if (_m_lLeftDailyTaskRemainTime <= 0)
        {
            ++result;
        }

        result += getFinishTaskNum();
        if (_m_abActiveBox != null && _m_abActiveBox.state == EWCGTaskState.REACH)
        {
            ++result;
        }
        return result;
    }

    //是否需要添加需要新任务的通知
    void _onResourceCountChg(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        // Only activity-score changes affect the box; other currencies are ignored.
        if (_type != EWCGCurrency.ACTIVE_SCORE)
            return;

        onUpdateActiveBox();
    }

    #region ------------ 本地时间通知 ------------
    /// <summary>
    /// 获得本地时间通知数据：每日任务推送
    /// </summary>
    /// <param name="_pushObj"></param>
    public void FillPushDataByDailyTask(WCGLocalPushObj _pushObj)
    {
        if (null == _pushObj)
            return;

        // Sets 1 when the daily task feature is unlocked and -1 otherwise, matching the -1
        // convention the summon stone push fillers use.
        if (WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(EWCGLockFuncType.DAILY_TASK))
        {
            _pushObj.SetPushTime(1);
        }
        else
        {
            _pushObj.SetPushTime(-1);
        }
    }
    #endregion

    /****************************************** 任务数据操作 *****************************************/
    /// <summary>
    /// [进入游戏]请求任务列表 - 同步数据时调用
    /// <para>WCGWidthFeildDoSomething</para>
    /// </summary>
    public void reqTaskList()
    {
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_012_TaskOp.make_001_ReqTaskList()
        );
    }

    public void reqPickUpTaskPrize(long _instanceId)
    {
        // Claims the prize of one task by its instance id.
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_012_TaskOp.make_002_ReqPickUpTaskPrize(_instanceId)
        );
    }

    /// <summary>
    /// [进入游戏-任务系统]请求 每日活跃度 和 每周活跃度 的宝箱信息
    /// <para>WCGWidthFeildDoSomething</para>
    /// </summary>
    public void reqTaskActiveBoxInfo()
    {
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_012_TaskOp.make_003_ReqTaskActiveBoxInfo()
        );
    }

    /// <summary>
    /// [点击宝箱-活跃度宝箱打开]请求领取任务活跃度宝箱
    /// </summary>
    public void reqPickUpTaskActiveBoxPrize()
    {
        // The request carries no arguments and names no box.
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_012_TaskOp.make_004_ReqPickUpTaskActiveBoxPrize()
        );
    }

    /// <summary>
    /// 手动刷新任务 【暂且无法使用】
    /// </summary>
    /// <param name="_instanceId"></param>
    public void reqRefreshTask(long _instanceId)
    {
        // Refreshes one task by instance id.
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_012_TaskOp.make_005_ReqRefreshTask(_instanceId)
        );
    }

    /// <summary>
    /// 确认切换任务 【暂且无法使用】
    /// </summary>
    /// <param name="_instanceId"></param>
    /// <param name="_isAccept"></param>
    public void reqConfrimSwitchTask(long _instanceId, bool _isAccept)
    {
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_012_TaskOp.make_006_ReqConfrimSwitchTask(_instanceId, _isAccept)
        );
    }

    /// <summary>
    /// 刷新每日任务 【一键刷新 只限任务界面可用】
    /// </summary>
    public void reqRefreshTask()
    {
        // Refreshes all daily tasks at once; no instance id is sent.
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_012_TaskOp.make_007_ReqRefreshTask()
        );
    }

    /// <summary>
    /// 主动请求获取新的赠送任务 【暂且无法使用】
    /// </summary>
    public void reqAddNewTask()
    {
        WCGGSClientListener.sendMsgByLog(
             WCGGSWriter_012_TaskOp.make_008_ReqAddNewTask()
        );
    }
}
