/*
 * Holds one goal-item sub-window for each non-null item mono in the prefab, built once at init.
 * showTaskGoalList binds the current PVE level's goals to these items by position and hides the
 * spare items. onPveAddStar treats a star index as a goal position and marks that item done. Reset
 * resets and clears the items; discard discards them and drops the list.
 */
using System;
using System.Collections.Generic;

using GarvaFen;

public class WCGGGUIWndBattleTaskGoalDetail : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleTaskGoalDetail>
{
    /// <summary>
    /// Built in _onWndInitDone. Positions follow the non-null entries of wnd.goal_list, so a null
    /// mono shifts later goals down one slot.
    /// </summary>
    private List<WCGGGUIWndBattleTaskGoalItem> _m_lGoalItemWndList;
    /// <summary>
    /// Scratch field for _getTaskGoalItem, cleared on discard.
    /// </summary>
    WCGGGUIWndBattleTaskGoalItem tempTaskGoalItem;


    public WCGGGUIWndBattleTaskGoalDetail(WCGGGUIMonoBattleTaskGoalDetail _wnd)
        : base(_wnd)
	{

	}

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {
     
    }

    protected override void _onReset()
    {
        if (_m_lGoalItemWndList != null)
        {
            WCGGGUIWndBattleTaskGoalItem tempGoalItem = null;
            for (int i = 0; i < _m_lGoalItemWndList.Count; ++i)
            {
                tempGoalItem = _m_lGoalItemWndList[i];
                if (tempGoalItem == null)
                    continue;

                tempGoalItem.resetWnd();
            }

             // Once cleared, showTaskGoalList and onPveAddStar find no items until _onWndInitDone
             // fills the list again.
             _m_lGoalItemWndList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_lGoalItemWndList != null)
        {
            WCGGGUIWndBattleTaskGoalItem tempGoalItem = null;
            for (int i = 0; i < _m_lGoalItemWndList.Count; ++i)
            {
                tempGoalItem = _m_lGoalItemWndList[i];
                if (tempGoalItem == null)
                    continue;

                tempGoalItem.discard();
            }

            _m_lGoalItemWndList.Clear();
            _m_lGoalItemWndList = null;
        }

        tempTaskGoalItem = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        _m_lGoalItemWndList = new List<WCGGGUIWndBattleTaskGoalItem>();

        if (wnd.goal_list != null)
        {
            WCGGGUIMonoBattleTaskGoalItem tempMonoGoalItem = null;
            for (int i = 0; i < wnd.goal_list.Count; ++i)
            {
                tempMonoGoalItem = wnd.goal_list[i];

                if (tempMonoGoalItem == null)
                    continue;

                _m_lGoalItemWndList.Add(new WCGGGUIWndBattleTaskGoalItem(tempMonoGoalItem));
            }
        }
    }

    /// <summary>
    /// Goal i is bound to item i. With 3 goals and 5 items, items 0–2 are shown and bound while 3
    /// and 4 are hidden. With 6 goals and 5 items, the sixth goal is skipped by the break.
    /// </summary>
    public void showTaskGoalList()
    {
        if (WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo  == null)
            return;

        List<WCGPVELevelGoal> curGoalList = WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo.goalList;
        
        WCGPVELevelGoal tempGoal =  null;
        for (int i = 0; i < curGoalList.Count; ++i)
        {
            if (i >= _m_lGoalItemWndList.Count)
                break;

            tempGoal = curGoalList[i];
            // A null goal leaves its item in whatever state it already had.
            if (tempGoal == null)
                continue;

            _m_lGoalItemWndList[i].showWnd();
            _m_lGoalItemWndList[i].setGoalItem(tempGoal);
        }

        // Hides every item past the last goal index; this does nothing when there are at least as
        // many goals as items.
        for (int i = curGoalList.Count; i < _m_lGoalItemWndList.Count; ++i)
        {
            _m_lGoalItemWndList[i].hideWnd();
        }
    }

    /// <summary>
    /// Linear search that returns the first item with a matching TaskId, or null. An item with no
    /// task bound reports 0.
    /// </summary>
    private WCGGGUIWndBattleTaskGoalItem _getTaskGoalItem(long _taskId)
    {
        for (int i = 0; i < _m_lGoalItemWndList.Count; ++i )
        {
            tempTaskGoalItem = _m_lGoalItemWndList[i];
            if (tempTaskGoalItem == null)
                continue;

            if (tempTaskGoalItem.TaskId == _taskId)
                return tempTaskGoalItem;
        }

        return null;
    }

    private WCGGGUIWndBattleTaskGoalItem _getTaskGoalItemByIndex(int _index)
    {
        // Out-of-range indexes, including negatives, return null instead of throwing.
        if (_index < 0 || _index >= _m_lGoalItemWndList.Count)
            return null;

        return _m_lGoalItemWndList[_index];
    }

    //-------刷新任务---
    public void onPveAddStar(int _starIndex)
    {
        if(wnd == null  || !isShow)
            return;
        // The star index is used directly as a goal position, so star 1 marks the second goal item
        // done.
        WCGGGUIWndBattleTaskGoalItem item = _getTaskGoalItemByIndex(_starIndex);
		if (item != null)
			item.setTaskDone(true);

    }
    //------------------



}
