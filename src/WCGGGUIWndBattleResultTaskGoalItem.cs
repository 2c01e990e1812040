/*
 * Sub-window for one PVE level goal on the result screen. setGoalItem finds the battle task the
 * goal points to in the self team's task manager and checks it against the battle's logical time
 * in milliseconds. It then plays the complete or not_complete animation, toggles the done marker
 * and shows the goal text. The bound task and its done flag are cleared on init and on discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleResultTaskGoalItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleResultTaskGoalItem>
{
    private WCGBattleTaskInfo _m_btBattleTask;
    private bool _m_bIsDone = false;

    public WCGGGUIWndBattleResultTaskGoalItem(WCGGGUIMonoBattleResultTaskGoalItem _wnd)
        :base(_wnd)
    {

    }

    public long TaskId
    {
        get
        {
            // Returns 0 while no battle task is bound, for example before setGoalItem runs or when
            // the goal's task id was not found.
            return _m_btBattleTask != null ? _m_btBattleTask.TaskID : 0;
        }
    }

    #region 标准gui函数
    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {

    }

    protected override void _onDiscard()
    {
        _m_btBattleTask = null;
        _m_bIsDone = false;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        _m_btBattleTask = null;
        _m_bIsDone = false;
    }

    #endregion

    public void setGoalItem(WCGPVELevelGoal _goal)
    {
        if (_goal == null)
        {
            return;
        }

        if (_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.BattleMgr != null && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null)
        {
            _m_btBattleTask = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.BattleTaskMgr.getBattleTaskInfo(_goal.battleTaskId);
        }

        // Without a matching task nothing on the item is changed, so its animation, marker and
        // text stay as they were.
        if (_m_btBattleTask == null)
        {
            return;
        }

        _m_bIsDone = _m_btBattleTask.isDone(_AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
        
        playAnim(_m_bIsDone ? "complete" : "not_complete");
        ALUGUICommon.setGameObjEnable(wnd.goalDoneShow, _m_bIsDone);
        ALUGUICommon.setLabelTxt(wnd.goalText, _goal.desc);
    }

    public void playAnim(string _animName)
    {
        if (wnd == null || wnd.anim == null)
        {
            return;
        }

        wnd.anim.Play(_animName);
    }
}
