/*
 * The task list container. At init it subscribes to the own team's BattleTaskMgr events
 * UITaskStart and UITaskCompelete, and at discard it unsubscribes. A started task gets a new row.
 * A completed task's row plays "remove" and is removed after wnd.TaskItemDiscardTime through a
 * task on ALMonoTaskMgr. _m_lBattleTaskItemList mirrors the rows so they can be found by task id.
 * Each show removes the old rows and rebuilds the list from getAllNeedShowTask.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 战斗任务list
/// </summary>
public class WCGGGUIWndBattleTaskPanl : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoBattleTaskItem, WCGGGUIMonoBattleTaskPanl, WCGGGUIWndBattleTaskItem>
{
    /// <summary>
    /// The manager is captured once at init. Events from any other manager never reach this panel.
    /// </summary>
    private WCGBattleTaskMgr _m_tTaskMgr;

    private WCGGGUIWndBattleTaskItem _m_wTempTaskitem;

    /// <summary>
    /// Holds every row added through addItemWnd, so rows can be found by task id.
    /// </summary>
    private List<WCGGGUIWndBattleTaskItem> _m_lBattleTaskItemList;
    public WCGGGUIWndBattleTaskPanl(WCGGGUIMonoBattleTaskPanl _containerMono)
        : base(_containerMono)
    {
    }

    protected override WCGGGUIWndBattleTaskItem _createItemWnd(WCGGGUIMonoBattleTaskItem _itemMono)
    {
        return new WCGGGUIWndBattleTaskItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
        // Items left from an earlier show are removed first, so showing again after a hide with
        // no reset does not add the same tasks twice.
        if (_m_lBattleTaskItemList != null)
        {
            for (int i = _m_lBattleTaskItemList.Count - 1; i >= 0; i--)
            {
                if (_m_lBattleTaskItemList[i] != null)
                    this.removeItemWnd(_m_lBattleTaskItemList[i]);
            }
            _m_lBattleTaskItemList.Clear();
        }
        onRefreshAllItem();
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        // Reset forgets the tracked rows but does not call removeItemWnd on them.
        if (_m_lBattleTaskItemList != null)
            _m_lBattleTaskItemList.Clear();
    }

    protected override void _onDiscard()
    {
        if (_m_tTaskMgr != null)
        {
            // The same handler methods are removed, which undoes the subscription made at init.
            _m_tTaskMgr.UITaskCompelete -= _onTaskCompelete;
            _m_tTaskMgr.UITaskStart -= _onTaskStart;
        }
        if(_m_lBattleTaskItemList!=null)
            _m_lBattleTaskItemList.Clear();
        _m_lBattleTaskItemList = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
            return;
        _m_lBattleTaskItemList = new List<WCGGGUIWndBattleTaskItem>();
        // Needs the battle stage and its SelfTeam to exist by the time the panel initialises.
        _m_tTaskMgr = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.BattleTaskMgr;
        if (_m_tTaskMgr != null)
        {
            _m_tTaskMgr.UITaskCompelete += _onTaskCompelete;
            _m_tTaskMgr.UITaskStart += _onTaskStart;
        }
    }

    // 任务完成
    private void _onTaskCompelete(WCGBattleTaskInfo _task)
    {
        if (_m_lBattleTaskItemList == null)
            return;
        for (int i = 0; i < _m_lBattleTaskItemList.Count; i++)
        {
            _m_wTempTaskitem = _m_lBattleTaskItemList[i];
            if (_m_wTempTaskitem == null)
                continue;
            // The loop does not stop at the first match. Every row with this task id plays
            // "remove" and schedules its own removal.
            if(_m_wTempTaskitem.TaskId == _task.TaskID)
            {
                _m_wTempTaskitem.refreshShowType("remove");
                // The delayed action looks the row up again by task id when it runs instead of
                // keeping a reference to it, then removes it from the container and from the
                // tracking list.
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(
                    () =>
                    {
                        if (_task == null)
                            return;
                        this.removeItemWnd(_getTask(_task.TaskID));
                        if (_m_lBattleTaskItemList != null)
                        {
                            _m_lBattleTaskItemList.Remove(_getTask(_task.TaskID));
                        }
                    }), wnd.TaskItemDiscardTime);
            }
        }
    }

    /// <summary>
    /// Returns the first row whose TaskId matches, or null if the list is gone or no row matches.
    /// </summary>
    private WCGGGUIWndBattleTaskItem _getTask(long _taskID)
    {
        if (_m_lBattleTaskItemList == null)
            return null;
        for (int i = 0; i < _m_lBattleTaskItemList.Count; i++)
        {
            WCGGGUIWndBattleTaskItem _taskGridItem = _m_lBattleTaskItemList[i];
            if (_taskGridItem == null)
                continue;
            if (_taskGridItem.TaskId == _taskID)
            {
                return _taskGridItem;
            }
        }
        return null;
    }

    // 任务添加
    private void _onTaskStart(WCGBattleTaskInfo _task)
    {
        // Tasks with NeedShow false never get a row, both here and in onRefreshAllItem.
        if (_task == null || _task.NeedShow == false)
            return;
        _m_wTempTaskitem = addItemWnd();
        if (_m_wTempTaskitem == null)
            return;
        _m_wTempTaskitem.setTaskItem(_task);
        _m_lBattleTaskItemList.Add(_m_wTempTaskitem);
    }

    // 刷新全部Item
    public void onRefreshAllItem()
    {       
        if (_m_tTaskMgr != null)
        {
            // A null list from the manager adds no rows.
            List<WCGBattleTaskInfo> _allTaskInfo = _m_tTaskMgr.getAllNeedShowTask();
            if (_allTaskInfo == null)
                return;
            for (int i = 0; i < _allTaskInfo.Count; i++)
            {
                WCGBattleTaskInfo task = _allTaskInfo[i];
                if (task == null || task.NeedShow == false)
                    continue;
                _m_wTempTaskitem = addItemWnd();
                if (_m_wTempTaskitem == null)
                    continue;
                _m_wTempTaskitem.setTaskItem(task);
                _m_lBattleTaskItemList.Add(_m_wTempTaskitem);
            }
        }
    }
}
