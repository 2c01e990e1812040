/*
 * Tracks the battle tasks of one team in two lists: the tasks still being worked on and every task
 * added during the current level. init loads the team's configured task ids; the on* event methods
 * pass each game event to the sub-tasks of matching type in the active tasks; tick asks every
 * active task to check its sub-tasks and calls setReach when all are done. setReach comes back
 * into onTaskCompelete, which removes the task from the active list, marks its sub-tasks done,
 * notifies the UI, runs the task's triggers and queues its next task. fromBattleTaskInfo and
 * ToAllCurTaskInfoWithIndex convert the task state from and to protocol data, and discard releases
 * everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 任务系统具体实施：
/// 维护一个任务队列和当前处理的任务
/// 当程序有关联任务事件发生后会自动更新任务队列
/// 如果任务达成，该任务会自动从队列中移除
/// </summary>
public class WCGBattleTaskMgr
{
    /// <summary>
    /// The owning team; actor events from other teams are ignored by comparing against this
    /// reference.
    /// </summary>
    private WCGBattleTeam _m_tTeam;         //对应队伍
    /// <summary>
    /// Active tasks only; a task leaves this list in onTaskCompelete, and every event handler and
    /// tick walk only this list.
    /// </summary>
    private List<WCGBattleTaskInfo> _m_lDealingTaskList;        //正在处理的任务队列
    /// <summary>
    /// Every task added this level, completed ones included, so lookups by id and serialization
    /// still see finished tasks.
    /// </summary>
    private List<WCGBattleTaskInfo> _m_lCurAllTaskList;         //当前关卡全部的任务队列
    /// <summary>
    /// Invoked through WCGCommonActionMonoTask.dealAction, and read when that action runs, not when
    /// the task completes.
    /// </summary>
    private Action<WCGBattleTaskInfo> _m_dUITaskComPelete;      //UI侧接受任务完成的Delegate
    /// <summary>
    /// Fired only for tasks added with _dealDelegate true, that is follow-up tasks, not the ones
    /// loaded by init.
    /// </summary>
    private Action<WCGBattleTaskInfo> _m_dUITaskStart;          //UI侧接受新任务的Delegate
    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGBattleTaskMgr(WCGBattleTeam _team)
    {
        // Both lists start empty here and are set to null only by discard.
        _m_tTeam = _team;
        _m_lDealingTaskList = new List<WCGBattleTaskInfo>();
        _m_lCurAllTaskList = new List<WCGBattleTaskInfo>();
    }

    #region 外部接口
    /// <summary>
    /// 设置UI侧将任务完成后的响应设置
    /// </summary>
    public Action<WCGBattleTaskInfo> UITaskCompelete
    {
        get {
            return _m_dUITaskComPelete;
        }
        set{
            _m_dUITaskComPelete = value;
        }
    }

    public Action<WCGBattleTaskInfo> UITaskStart
    {
        get
        {
            return _m_dUITaskStart;
        }
        set
        {
            _m_dUITaskStart = value;
        }
    }

    /// <summary>
    /// Gets the team.
    /// </summary>
    /// <value>The team.</value>
    public WCGBattleTeam Team{
        get{
            return _m_tTeam;
        }
    }

    /// <summary>
    /// 当前任务数量
    /// </summary>
    public int Count
    {
        get
        {
            // Counts only active tasks; CurAllTaskCount gives the size of the full list.
            return _m_lDealingTaskList == null ? 0: _m_lDealingTaskList.Count;
        }
    }

    /// <summary>
    /// 获取任务
    /// </summary>
    /// <returns>The task at the index.</returns>
    /// <param name="i">The index.</param>
    public WCGBattleTaskInfo this[int i]{
        get{
            // An out-of-range index returns null instead of throwing, as does any index after
            // discard.
            if(_m_lDealingTaskList == null || i < 0 || i >= _m_lDealingTaskList.Count)
            {
                return null;
            }
            return _m_lDealingTaskList[i];
        }
    }

    /// <summary>
    /// The count of current all task list
    /// </summary>
    public int CurAllTaskCount
    {
        get
        {
            return _m_lCurAllTaskList == null ? 0 : _m_lCurAllTaskList.Count;
        }
    }

    /// <summary>
    /// 获取指定ID任务结果
    /// </summary>
    /// <returns>The task state with identifier.</returns>
    /// <param name="_taskID">Task I.</param>
    public EWCGBattleTaskState getTaskStateWithID(long _taskID, long _timeline)
    {
        // Searches the full list, so a task that already left the active list can still report
        // COMPELETE. An unknown id and a discarded manager both give NOT_IMPLEMENTED, so callers
        // cannot tell them apart from an unfinished task.
        if(_m_lCurAllTaskList == null)
        {
            return EWCGBattleTaskState.NOT_IMPLEMENTED;
        }
        WCGBattleTaskInfo temp;
        for (var i = 0; i < _m_lCurAllTaskList.Count; i++)
        {
            temp = _m_lCurAllTaskList[i];
            if(temp == null)
            {
                continue;
            }

            if(temp.TaskID == _taskID)
            {
                // The first entry with the id decides; a task whose sub-task list is null or holds
                // only nulls counts as done.
                return temp.isDone(_timeline) ? EWCGBattleTaskState.COMPELETE : EWCGBattleTaskState.NOT_IMPLEMENTED;
            }
        }
        return EWCGBattleTaskState.NOT_IMPLEMENTED;
    }

    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        // Each configured id is looked up in the reference table; ids with no reference entry are
        // dropped by _addTask's null check.
        if (_m_tTeam != null && _m_tTeam.GroupObj != null && _m_tTeam.GroupObj.battle_task_id != null)
        {
            for (int i = 0; i < _m_tTeam.GroupObj.battle_task_id.Count; i++)
            {
                WCGBattleTaskRefObj temp = WCGSingleton<WCGRefCoreMgr>.instance.battleTaskMap.getRef(_m_tTeam.GroupObj.battle_task_id[i]);
                // false keeps the UI start callback silent for the tasks present at level start.
                _addTask(temp, false);

            }
        }
    }

    /// <summary>
    /// 获取当前真正（需要处理）显示的任务信息
    /// </summary>
    /// <returns>The all need show task.</returns>
    public List<WCGBattleTaskInfo> getAllNeedShowTask()
    {
        // The result is allocated before the null check, so after discard the caller gets null
        // rather than an empty list.
        List<WCGBattleTaskInfo> result = new List<WCGBattleTaskInfo>();
        if (_m_lDealingTaskList == null)
        {
            return null;
        }
        WCGBattleTaskInfo temp;
        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            temp = _m_lDealingTaskList[i];
            if(temp == null)
            {
                continue;
            }
            // Tasks whose reference data is null never show, because NeedShow returns false for
            // them.
            if(temp.NeedShow)
            {
                result.Add(temp);
            }
        }
        return result;
    }

    /// <summary>
    /// 获取完成情况。
    /// 如果找不到目标则返回空
    /// </summary>
    /// <returns>The battle task info.</returns>
    public WCGBattleTaskInfo getBattleTaskInfo(long _taskId)
    {
        // Looks in the full list, so completed tasks are found too; there is no null check on the
        // list, unlike most members.
        WCGBattleTaskInfo temp = null;
        for (var i = 0; i < _m_lCurAllTaskList.Count; i++)
        {
            temp = _m_lCurAllTaskList[i];
            if(temp == null)
            {
                continue;
            }

            if(temp.TaskID == _taskId)
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// tick
    /// </summary>
    public void tick(long _timeline)
    {
        // Does nothing after discard.
        if(_m_lDealingTaskList == null)
        {
            return;
        }
        WCGBattleTaskInfo temp;
        for(int i = 0; i < _m_lDealingTaskList.Count; i ++)
        {
            temp = _m_lDealingTaskList[i];
            if(temp == null)
            {
                continue;
            }
            // Lets each sub-task re-evaluate itself at this time before the task as a whole is
            // judged.
            temp.checkIsDone(_timeline);        //检查当前任务是否完成，如果完成，直接标记为重合，由外部逻辑接手后续操作。该流程是为了让外部程序在不同时期处理这些任务
            if(temp.isDone(_timeline))          //如果任务检查已经完成，则由外部系统对接处理，完成处理后即完成任务
            {
                // setReach calls onTaskCompelete, which removes this task from the list this loop
                // is walking and may append its next task to it.
                temp.setReach(_timeline);
            }
        }
    }

    /// <summary>
    /// 当前任务完成后
    /// </summary>
    public void onTaskCompelete(WCGBattleTaskInfo _task, long _timeline)
    {
        // Ignores completion after discard and for a null task.
        if (_m_lDealingTaskList == null || _task == null)
        {
            return;
        }

        // Remove fails when the task is not active, so a task completed twice, for example by tick
        // and then doCompleteSimpleTask, runs the steps below only once.
        if(!_m_lDealingTaskList.Remove(_task))
        {
            return;
        }

        //任务的子任务标记结束
        for (int i = 0; i < _task.TaskCount; i++)
        {
            // Null sub-task slots are skipped here as they are everywhere else in the manager.
            if(_task[i] == null)
            {
                continue;
            }
            // Marks every sub-task done so later isDone checks through the full list see the task
            // as finished.
            _task[i].setDoneState(true);
        }

        // The UI callback is handed to dealAction instead of being called directly; the lambda
        // captures the task.
        WCGCommonActionMonoTask.dealAction(() =>{
            if (_m_dUITaskComPelete != null)
            {
                _m_dUITaskComPelete(_task);
            }
                });

        //处理相应的引导列表
        if (_task.refData != null && _task.refData.trigger_list != null)
        {
            // The task's trigger list is run for the team with a null third argument and 0 as the
            // fourth.
            WCGSingleton<WCGTeamTriggerDealMgr>.instance.dealTrigger(_task.refData.trigger_list, _m_tTeam, null, 0, _timeline);
        }

        //如果存在后续任务则更新新的任务
        if(_task.refData.next_task != 0)
        {
                // A next_task of 0 means no follow-up; any other id is looked up, and an id
                // without a reference entry adds nothing.
                WCGBattleTaskRefObj temp = WCGSingleton<WCGRefCoreMgr>.instance.battleTaskMap.getRef(_task.refData.next_task);
                // true makes the UI start callback fire for the follow-up task.
                _addTask(temp, true);
        }
    }

    /// <summary>
    /// 添加任务
    /// </summary>
    /// <param name="_taskRef">Task reference.</param>
    protected void _addTask(WCGBattleTaskRefObj _taskRef, bool _dealDelegate)
    {
        // A missing reference creates no task and fires no callback.
        if (_taskRef == null)
        {
            return;
        }
        WCGBattleTaskInfo temp = new WCGBattleTaskInfo(_taskRef, this);
        if (temp != null)
        {
            // The same instance goes into both lists, so progress made through the active list is
            // seen by id lookups and serialization of the full list.
            _m_lDealingTaskList.Add(temp);
            _m_lCurAllTaskList.Add(temp);
            if (_dealDelegate)
            {
                // Like completion, the start notification is deferred through dealAction and reads
                // _m_dUITaskStart when it runs.
                WCGCommonActionMonoTask.dealAction(() =>
                    {
                        if (_m_dUITaskStart != null)
                        {
                            _m_dUITaskStart(temp);
                        }
                    });
            }
        }
    }

    /// <summary>
    /// 从协议数据中重新构建
    /// </summary>
    public void fromBattleTaskInfo(List<ZALSALIO_010_002_Iner_TaskInfo> _taskInfo, List<ZALSALIO_010_002_Iner_TaskInfo> _allTaskInfo)
    {
        // Rebuilds state from protocol data by appending to the current lists without clearing
        // them. _taskInfo holds the active tasks and _allTaskInfo the full list; entries that are
        // null or whose id has no reference data are skipped in both.
        WCGBattleTaskInfo temp;
        ZALSALIO_010_002_Iner_TaskInfo taskInfo;
        if (_m_lDealingTaskList != null && _taskInfo != null)
        {
            for (int i = 0; i < _taskInfo.Count; i++)
            {
                taskInfo = _taskInfo[i];
                if(taskInfo == null)
                {
                    continue;
                }
                WCGBattleTaskRefObj taskRef = WCGSingleton<WCGRefCoreMgr>.instance.battleTaskMap.getRef(taskInfo.getTaskId());
                if(taskRef == null)
                {
                    continue;
                }

                // Each active entry gets a new task instance whose sub-tasks then take their state
                // from the protocol targets.
                temp = new WCGBattleTaskInfo(taskRef, this);
                _m_lDealingTaskList.Add(temp);
                temp.formTaskInfo(taskInfo.getDealTargetList());     //对任务分别进行处理的部分最终交由子任务自行处理
            }
        }

        if (_m_lCurAllTaskList != null && _allTaskInfo != null)
        {
            for (int i = 0; i < _allTaskInfo.Count; i++)
            {
                taskInfo = _allTaskInfo[i];
                if (taskInfo == null)
                {
                    continue;
                }
                WCGBattleTaskRefObj taskRef = WCGSingleton<WCGRefCoreMgr>.instance.battleTaskMap.getRef(taskInfo.getTaskId());
                if (taskRef == null)
                {
                    continue;
                }

                // Reuses an active instance with the same id that is not yet in the full list, so
                // both lists share one object. For example, active [5] and all [3, 5] give a new
                // instance for 3 and reuse the active 5; two active entries with id 5 map to two
                // full-list entries.
                temp = _m_lDealingTaskList == null ? null : _m_lDealingTaskList.Find(t => t != null && t.TaskID == taskInfo.getTaskId() && !_m_lCurAllTaskList.Contains(t));
                if (temp == null)
                {
                    temp = new WCGBattleTaskInfo(taskRef, this);
                }
                _m_lCurAllTaskList.Add(temp);
                // A reused instance has its targets applied a second time, this time from the
                // full-list entry.
                temp.formTaskInfo(taskInfo.getDealTargetList());     //对任务分别进行处理的部分最终交由子任务自行处理
            }
        }
    }

    /// <summary>
    /// 通过索引数值获取任务协议数据，返回空说明索引位置错误
    /// </summary>
    /// <returns>The to all cur task info with index.</returns>
    /// <param name="_index">Index.</param>
    public ZALSALIO_010_002_Iner_TaskInfo ToAllCurTaskInfoWithIndex(int _index)
    {
        // Indexes the full list, so a caller walks 0 to CurAllTaskCount - 1; null means an
        // out-of-range index, a null entry or a discarded manager.
        if(_m_lCurAllTaskList == null || _index < 0 || _index >= _m_lCurAllTaskList.Count)
        {
            return null;
        }
        WCGBattleTaskInfo temp = _m_lCurAllTaskList[_index];
        if(temp == null)
        {
            return null;
        }
        return temp.toTaskInfo();
    }

    /// <summary>
    /// discard
    /// </summary>
    public void discard()
    {
        // Afterwards the lists are null, and the members that check for that return early or
        // return null.
        _m_tTeam = null;

        if (_m_lDealingTaskList != null)
        {
            _m_lDealingTaskList.Clear();
            _m_lDealingTaskList = null;
        }
        if(_m_lCurAllTaskList != null)
        {
            _m_lCurAllTaskList.Clear();
            _m_lCurAllTaskList = null;
        }
        _m_dUITaskComPelete = null;
        _m_dUITaskStart = null;
    }

    #region 引擎操作代码

    /// <summary>
    /// 直接完成一个指定任务
    /// </summary>
    /// <param name="_taskId">Task identifier.</param>
    public void doCompleteSimpleTask(long _taskId, long _timeline)  
    {
        // Completes the whole task found by id in the full list, not one sub-task; an already
        // completed task is ignored by onTaskCompelete's Remove check.
        WCGBattleTaskInfo tempTask = getBattleTaskInfo(_taskId);
        if(tempTask == null)
        {
            return;
        }

        tempTask.setReach(_timeline);
    }

    #endregion
    #region 信息处理代码
    /// <summary>
    /// 当指定玩家的英雄随从操作完成时
    /// </summary>
    public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _operation, long _timeline)
    {
        // Only operations by actors of this manager's team count.
        if(_logic == null || _logic.BelongTeam != _m_tTeam || _operation == null)
        {
            return;
        }
        if(_m_lDealingTaskList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            WCGBattleTaskInfo tempTask = _m_lDealingTaskList[i];
            if(tempTask == null)
            {
                continue;
            }
            for (int j = 0; j < tempTask.TaskCount; j++)
            {
                // Both the type tag and the class must match; a sub-task tagged OPERATION but of
                // another class is skipped.
                if(tempTask[j] != null && tempTask[j].TaskType == EWCGBattleTaskType.OPERATION)
                {
                    SimpleDoOperationTask tempDo = tempTask[j] as SimpleDoOperationTask;
                    if(tempDo == null)
                    {
                        continue;
                    }

                    // Passes the operation id, the actor's reference id and the operation type so
                    // the sub-task can decide whether this operation matches.
                    tempDo.deal(_operation.operationId, _timeline, _logic.ActorRef.id, _operation.operation_type);
                }

            }
        }
    }

    /// <summary>
    /// 当玩家某类单位实例化的时候
    /// </summary>
    public void onActorCreate(WCGActorLogic _logic, long _timeline)
    {
        // Unlike onActorOperationComplete and onActorKill, the actor's team is not compared here.
        if(_logic == null || _m_lDealingTaskList == null)
        {
            return;
        }

        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            WCGBattleTaskInfo tempTask = _m_lDealingTaskList[i];
            if(tempTask == null)
            {
                continue;
            }
            for (int j = 0; j < tempTask.TaskCount; j++)
            {
                if(tempTask[j] != null)
                {
                    if(tempTask[j].TaskType == EWCGBattleTaskType.CREATE_ACTOR)
                    {
                        SimpleCreateActor tempDo = tempTask[j] as SimpleCreateActor;
                        if(tempDo == null)
                        {
                            continue;
                        }
                        // Each created actor counts as 1, with its unit type passed along.
                        tempDo.addCount(_logic.ActorRef.id, 1, _timeline, _logic.ActorRef.actor_unit_type);
                    }
                    else if(tempTask[j].TaskType == EWCGBattleTaskType.PRODUCE_ARMY)
                    {
                        SimpleProduceArmyTask tempDo = tempTask[j] as SimpleProduceArmyTask;
                        if (tempDo == null)
                        {
                            continue;
                        }
                        // Production tasks receive the same creation event with count 1 but
                        // without the unit type.
                        tempDo.addCount(_logic.ActorRef.id, 1, _timeline);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 当击杀某个单位时
    /// </summary>
    /// <param name="_caster">caster.</param>
    /// <param name="_logic">Logic.</param>
    public void onActorKill(WCGActorLogic _caster, WCGActorLogic _logic, long _timeline)
    {
        // The killer must belong to this team; the killed unit's id and unit type are what the
        // sub-task matches on.
        if(_caster == null || _logic == null || _caster.BelongTeam != _m_tTeam || _m_lDealingTaskList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            WCGBattleTaskInfo tempTask = _m_lDealingTaskList[i];
            if(tempTask == null)
            {
                continue;
            }
            for (int j = 0; j < tempTask.TaskCount; j++)
            {
                if(tempTask[j] != null && tempTask[j].TaskType == EWCGBattleTaskType.KILL_ENEMY)
                {
                    SimpleKillEnemyActorTask tempDo = tempTask[j] as SimpleKillEnemyActorTask;
                    if(tempDo == null)
                    {
                        continue;
                    }
                    tempDo.deal(_logic.ActorRef.id, 1, _timeline, _logic.ActorRef.actor_unit_type);
                }

            }
        }
    }

    /// <summary>
    /// 当使用队组技能时
    /// </summary>
    public void onUseTeamSkill(long _teamSkillID, long _timeline)
    {
        // No team filter is applied here; each use counts as 1 for the given team skill id.
        if(_m_lDealingTaskList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            WCGBattleTaskInfo tempTask = _m_lDealingTaskList[i];
            if(tempTask == null)
            {
                continue;
            }
            for (int j = 0; j < tempTask.TaskCount; j++)
            {
                if(tempTask[j] != null && tempTask[j].TaskType == EWCGBattleTaskType.TEAM_SKILL)
                {
                    SimpleUseTeamSkillTask tempDo = tempTask[j] as SimpleUseTeamSkillTask;
                    if(tempDo == null)
                    {
                        continue;
                    }
                    tempDo.deal(_teamSkillID, 1, _timeline);
                }

            }
        }
    }

    /// <summary>
    /// Same routing as onUseTeamSkill, but for GET_SKILL sub-tasks, when a team skill is gained.
    /// </summary>
    public void onGetTeamSkill(long _teamSkillID, long _timeline)
    {
        if (_m_lDealingTaskList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            WCGBattleTaskInfo tempTask = _m_lDealingTaskList[i];
            if (tempTask == null)
            {
                continue;
            }
            for (int j = 0; j < tempTask.TaskCount; j++)
            {
                if (tempTask[j] != null && tempTask[j].TaskType == EWCGBattleTaskType.GET_SKILL)
                {
                    SimpleGetTeamSkillTask tempDo = tempTask[j] as SimpleGetTeamSkillTask;
                    if (tempDo == null)
                    {
                        continue;
                    }
                    tempDo.deal(_teamSkillID, 1, _timeline);
                }

            }
        }
    }

    /// <summary>
    /// 当使用英雄技能时
    /// </summary>
    /// <param name="_heroSkillID">Hero skill I.</param>
    public void onUseHeroSkill(long _heroSkillID, long _timeline)
    {
        // Hero skill sub-tasks receive only the skill id and time, with no count.
        if (_m_lDealingTaskList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            WCGBattleTaskInfo tempTask = _m_lDealingTaskList[i];
            if (tempTask == null)
            {
                continue;
            }
            for (int j = 0; j < tempTask.TaskCount; j++)
            {
                if (tempTask[j] != null && tempTask[j].TaskType == EWCGBattleTaskType.HERO_SKILL)
                {
                    SimpleReleaseHeroSkillTask tempDo = tempTask[j] as SimpleReleaseHeroSkillTask;
                    if (tempDo == null)
                    {
                        continue;
                    }
                    tempDo.deal(_heroSkillID, _timeline);
                }

            }
        }
    }

    /// <summary>
    /// 当使用英雄单位作为主将出战杀敌
    /// </summary>
    /// <param name="_actorID">Actor I.</param>
    /// <param name="_dispatchNum">Dispatch number.</param>
    /// <param name="_timeline">Timeline.</param>
    public void onDispatchArmy(long _actorID, int _dispatchNum, long _timeline)
    {
        // The dispatched number is passed as the count, so one dispatch of 5 units adds 5 rather
        // than 1.
        if (_m_lDealingTaskList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            WCGBattleTaskInfo tempTask = _m_lDealingTaskList[i];
            if (tempTask == null)
            {
                continue;
            }
            for (int j = 0; j < tempTask.TaskCount; j++)
            {
                if (tempTask[j] != null && tempTask[j].TaskType == EWCGBattleTaskType.DISPATCH_ARMY)
                {
                    SimpleDisPatchArmy tempDo = tempTask[j] as SimpleDisPatchArmy;
                    if (tempDo == null)
                    {
                        continue;
                    }
                    tempDo.deal(_actorID, _dispatchNum, _timeline);
                }

            }
        }
    }

    /// <summary>
    /// 当使用卡牌生产步兵已结束时
    /// </summary>
    /// <param name="_id">Identifier.</param>
    /// <param name="_timeline">Timeline.</param>
    public void onManualCardProduceDone(long _id, long _timeline)
    {
        // Each finished card production counts as 1 for the given id.
        if (_m_lDealingTaskList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lDealingTaskList.Count; i++)
        {
            WCGBattleTaskInfo tempTask = _m_lDealingTaskList[i];
            if (tempTask == null)
            {
                continue;
            }
            for (int j = 0; j < tempTask.TaskCount; j++)
            {
                // Unlike the other handlers, the sub-task slot is used here without first checking
                // it for null.
                if (tempTask[j].TaskType == EWCGBattleTaskType.PRODUCE_ARMY_DONE)
                {
                    SimpleProduceArmyDoneTask tempDo = tempTask[j] as SimpleProduceArmyDoneTask;
                    if (tempDo == null)
                    {
                        continue;
                    }
                    tempDo.addCount(_id, 1, _timeline);
                }

            }
        }
    }
    #endregion
}
