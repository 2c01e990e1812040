/*
 * One row of the battle task list. It shows the translated title and description of a task, fills
 * its target sub-grid from the same task and plays a named animation state. TaskId is how the
 * panel matches rows to task events.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleTaskItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoBattleTaskItem>
{
    private WCGBattleTaskInfo _m_tBattleTaskInfo;
    private WCGGGUIWndBattleTaskTargetGrid _m_wBattleTaskTargetGrid;
    public WCGGGUIWndBattleTaskItem(WCGGGUIMonoBattleTaskItem _wnd)
        : base(_wnd)
    {
    }

    public long TaskId
    {
        // Returns 0 when no task is set.
        get { return _m_tBattleTaskInfo == null ? 0 : _m_tBattleTaskInfo.TaskID; }
    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if(_m_wBattleTaskTargetGrid!=null)
        {
            _m_wBattleTaskTargetGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wBattleTaskTargetGrid != null)
        {
            _m_wBattleTaskTargetGrid.discard();
        }
        _m_wBattleTaskTargetGrid = null;
    }

    protected override void _onWndInitDone()
    {
        // The target sub-grid is optional. Reset, discard and setTaskItem each check it for null.
        if(wnd.battle_task_target_grid != null)
        {
            _m_wBattleTaskTargetGrid = new WCGGGUIWndBattleTaskTargetGrid(wnd.battle_task_target_grid);
        }
    }

    public void setTaskItem(WCGBattleTaskInfo _task)
    {
        // The task is stored before the null check. Passing null clears it, so TaskId becomes 0,
        // but the labels keep their earlier text.
        _m_tBattleTaskInfo = _task;
        if (_m_tBattleTaskInfo == null)
            return;
        ALUGUICommon.setLabelTxt(wnd.mission_title, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_task.title));
        ALUGUICommon.setLabelTxt(wnd.mission_context, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_task.Desc));
        if (_m_wBattleTaskTargetGrid != null)
            _m_wBattleTaskTargetGrid.initGrid(_task);
        // Every assignment plays the "show" state. The panel plays "remove" when the task
        // completes.
        refreshShowType("show");
    }

    public void refreshShowType(string _str)
    {
        // Animation calls are skipped when the mono or its animation component is missing.
        if (wnd == null || wnd.anim == null)
            return;
        wnd.anim.Play(_str);
    }
}
