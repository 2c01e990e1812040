using System;
using System.Collections.Generic;
using UnityEngine;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 单个任务管理器
/// 包括任务数据
/// 以及本任务需要处理的数据列表
/// </summary>
public class WCGBattleTaskInfo
{
    /// <summary>
    /// Stays 0 when the reference data is null.
    /// </summary>
    private long _m_lTaskId;            //任务Id
    private WCGBattleTaskRefObj _m_trRef;  //任务数据
    private WCGBattleTaskMgr _m_tTaskMgr;   //任务所获取的管理器
    /// <summary>
    /// Sub-tasks built from the config's task_info. The task counts as complete once every non-null
    /// entry reports IsDone.
    /// </summary>
    private List<_AWCGBattleSimpleTaskStatis> _m_tSimpleTaskList;       //任务列表
    /// <summary>
    /// 构造函数，解析单个任务数据
    /// </summary>
    public WCGBattleTaskInfo(WCGBattleTaskRefObj _taskRef, WCGBattleTaskMgr _mgr)
    {
        _m_trRef = _taskRef;
        _m_tTaskMgr = _mgr;
        if (_m_trRef != null)
        {
            _m_lTaskId = _m_trRef.task_id;
        }
        // Sub-tasks are parsed from _taskRef directly; with null reference data the list stays null.
        _m_tSimpleTaskList = _taskRef == null ? null : _AWCGBattleSimpleTaskStatis.readTaskList(_taskRef.task_info, _m_tTaskMgr);      //解析本任务组当中的子任务
    }
    /// <summary>
    /// ID属性
    /// </summary>
    public long TaskID
    {
        get
        {
            return _m_lTaskId;
        }
    }

    /// <summary>
    /// 获取本任务描述
    /// </summary>
    /// <value>The desc.</value>
    public string Desc
    {
        get
        {
            return _m_trRef == null ? null : _m_trRef.desc;
        }
    }

    /// <summary>
    /// 获取任务名称
    /// </summary>
    public string title
    {
        get
        {
            return _m_trRef == null ? null : _m_trRef.name;
        }
    }

    /// <summary>
    /// 判断当前任务是否需要显示的属性
    /// </summary>
    /// <value><c>true</c> if need show; otherwise, <c>false</c>.</value>
    public bool NeedShow
    {
        get
        {
            return _m_trRef == null ? false : _m_trRef.is_show;
        }
    }

    /// <summary>
    /// 分解后的任务数据
    /// </summary>
    public WCGBattleTaskRefObj refData
    {
        get {
            return _m_trRef;
        }
    }

    /// <summary>
    /// 获取目标任务信息
    /// </summary>
    public _AWCGBattleSimpleTaskStatis this[int index]{
        get{
            // Unlike the manager's indexer, this one does no range check and throws for an invalid
            // index.
            return _m_tSimpleTaskList[index];
        }
    }

    /// <summary>
    /// 获取任务数量
    /// </summary>
    public int TaskCount
    {
        get
        {
            return _m_tSimpleTaskList == null ? 0 : _m_tSimpleTaskList.Count;
        }
    }

    /// <summary>
    /// 检查当前任务是否已经完成
    /// </summary>
    public void checkIsDone(long _timeLine)
    {
        if(_m_tSimpleTaskList == null)
        {
            return;
        }
        _ISimpleTaskStatis temp;
        for (var i = 0; i < _m_tSimpleTaskList.Count; i++)
        {
            temp = _m_tSimpleTaskList[i];
            if(temp == null)
            {
                continue;
            }
            temp.checkIsDone(_timeLine);
        }
    }

    /// <summary>
    /// 判断当前任务是否已经完成
    /// </summary>
    /// <returns><c>true</c>, if done was ised, <c>false</c> otherwise.</returns>
    public bool isDone(long _timeLine)
    {
        // A task with no sub-task list counts as done. Null entries are skipped, so a list of only
        // nulls is also done.
        if(_m_tSimpleTaskList == null)
        {
            return true;
        }
        _AWCGBattleSimpleTaskStatis temp;
        for (var i = 0; i < _m_tSimpleTaskList.Count; i++)
        {
            temp = _m_tSimpleTaskList[i];
            if(temp == null)
            {
                continue;
            }
            if(! temp.IsDone)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 本任务已经完成
    /// </summary>
    public void setReach(long _timeline)    
    {
        // Completion is handled by the manager, which removes the task, notifies the UI and adds
        // any follow-up task.
        if(_m_tTaskMgr != null)
        {
            _m_tTaskMgr.onTaskCompelete(this, _timeline);
        }
    }

    /// <summary>
    /// 原始数据
    /// </summary>
    public void formTaskInfo(List<ZALSALIO_010_002_Iner_TaskTarget> _taskTarget)
    {
        // The targets are applied only when their count equals the non-null sub-task count. For example, 3
        // targets for 2 sub-tasks applies nothing, and the sub-tasks keep their current state.
        if(_taskTarget == null || _m_tSimpleTaskList == null || _taskTarget.Count != _m_tSimpleTaskList.FindAll(t => t != null).Count)
        {
            return;
        }

        _AWCGBattleSimpleTaskStatis temp;
        var targetIndex = 0;
        for (var i = 0; i < _m_tSimpleTaskList.Count; i++)
        {
            temp = _m_tSimpleTaskList[i];
            if(temp == null)
            {
                continue;
            }
            temp.formTaskTargetInfo(_taskTarget[targetIndex++]);
        }
    }

    /// <summary>
    /// 转换成协议数据
    /// </summary>
    /// <returns>The to allcur task info target.</returns>
    public ZALSALIO_010_002_Iner_TaskInfo toTaskInfo()
    {
        ZALSALIO_010_002_Iner_TaskInfo result = new ZALSALIO_010_002_Iner_TaskInfo();
        result.setTaskId(_m_lTaskId);
        if(_m_tSimpleTaskList != null)
        {
            _AWCGBattleSimpleTaskStatis temp;
            for (var i = 0; i < _m_tSimpleTaskList.Count; i++)
            {
                temp = _m_tSimpleTaskList[i];
                if(temp == null)
                {
                    continue;
                }
                ZALSALIO_010_002_Iner_TaskTarget res = new ZALSALIO_010_002_Iner_TaskTarget();
                res.setTargetType((int)temp.TaskType);
                res.setData(temp.toTaskTargetInfo());
                result.addDealTargetList(res);
            }
        }
        return result;
    }
}
