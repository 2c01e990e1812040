/*
 * Shows one goal row. setGoalItem looks up the battle task for the goal in the player's own team
 * task manager. It picks one sub-statistic using the 1-based task_info_index and writes its
 * progress as "cur/all". It then starts a per-frame callback that keeps that label current, sets
 * the done marker and animation, and shows the goal text. setTaskDone lets the parent change the
 * done state later.
 */
using GarvaFen;

public class WCGGGUIWndBattleTaskGoalItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleTaskGoalItem>
{
    private _AWCGBattleSimpleTaskStatis         _m_dSimpleTaskStatis            =   null;
    private WCGBattleTaskInfo                   _m_btBattleTask                 =   null;
    private bool                                _m_bIsDone                      =   false;
    /// <summary>
    /// The step value last written to progressText, so the per-frame poll relabels only when
    /// CurStep changes.
    /// </summary>
    private long                                _m_lCurStepShow                 =   0;

    /// <summary>
    /// Per-frame callback handle; replaced each time setGoalItem finds a statistic, and discarded
    /// on discard.
    /// </summary>
    private WCGMonoTaskFrameCall                _m_ftFrameTask                  =   null;

    //-------接口---------------
    public long TaskId
    {
        // Returns 0 when no battle task is bound.
        get { return _m_btBattleTask == null ? 0 : _m_btBattleTask.TaskID; }
    }

    //--------------------------

    public WCGGGUIWndBattleTaskGoalItem(WCGGGUIMonoBattleTaskGoalItem _wnd)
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
        
    }

    protected override void _onDiscard()
    {
        _discardUpdateTask();

        _m_dSimpleTaskStatis = null;
        _m_btBattleTask = null;
        _m_bIsDone = false;
        _m_lCurStepShow = 0;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;


        _m_dSimpleTaskStatis = null;
        _m_btBattleTask = null;
        _m_bIsDone = false;
        _m_lCurStepShow = 0;
    }

    public void setGoalItem(WCGPVELevelGoal _goal)
    {
        if (_goal == null)
            return;

        if (_AWCGGStageBattle.instance != null
            && _AWCGGStageBattle.instance.BattleMgr != null
            && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null)
        {
            _m_btBattleTask = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.BattleTaskMgr.getBattleTaskInfo(_goal.battleTaskId);
        }

        if (_m_btBattleTask == null)
            return;

        // task_info_index is 1-based: a value of 2 selects entry 1. A value of 0 or one above
        // TaskCount leaves the progress label and the frame task untouched.
        int tempTaskIndex = _m_btBattleTask.refData.task_info_index - 1;
        
        if(tempTaskIndex >= 0 && tempTaskIndex < _m_btBattleTask.TaskCount)
        {
            _m_dSimpleTaskStatis = _m_btBattleTask[tempTaskIndex];

            if (_m_dSimpleTaskStatis != null)
            {
                // For example, CurStep 3 of AllStep 10 shows "3/10".
                _m_lCurStepShow = _m_dSimpleTaskStatis.CurStep;
                ALUGUICommon.setLabelTxt(wnd.progressText, string.Format("{0}/{1}", _m_lCurStepShow, _m_dSimpleTaskStatis.AllStep));
                // Starts polling so the label follows CurStep every frame.
                _initUpdateTask(_m_dSimpleTaskStatis.TaskType);
            }
            else
            {
                ALUGUICommon.setLabelTxt(wnd.progressText, string.Empty);
            }
        }

        // The done state is judged at the battle's current logic time. A done task plays
        // "compelete" and shows the done marker; otherwise "show" plays.
        _m_bIsDone = _m_btBattleTask.isDone( _AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
        playAnim(_m_bIsDone ? "compelete" : "show");
        ALUGUICommon.setGameObjEnable(wnd.goalDoneShow, _m_bIsDone);

        ALUGUICommon.setLabelTxt(wnd.goalText, _goal.desc);
    }

    private void _setGoalProgress(long _curStep,long _allStep)
    {
        // Only a CurStep change relabels; if AllStep alone changes, the text stays the same.
        if (_m_lCurStepShow == _curStep)
            return;

        _m_lCurStepShow = _curStep;
        ALUGUICommon.setLabelTxt(wnd.progressText, string.Format("{0}/{1}", _m_lCurStepShow, _allStep));
    }

    public void setTaskDone(bool _isDone)
    {
        // A repeat call with the same state returns early, so duplicate star events do not replay
        // the animation.
        if (_m_bIsDone == _isDone)
            return;

        _m_bIsDone = _isDone;
        playAnim(_m_bIsDone ? "compelete" : "show");
        ALUGUICommon.setGameObjEnable(wnd.goalDoneShow, _m_bIsDone);
    }

    //-----Update--------

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
            _m_ftFrameTask.discard();

        _m_ftFrameTask = null;
    }

    private void _initUpdateTask(EWCGBattleTaskType _type)
    {
        // The previous frame task is discarded first, so each item runs at most one poll.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_refreshState);
    }

    private void _refreshState()
    {
        // The poll quietly skips frames until the window, the statistic and the battle manager all
        // exist.
        if (wnd == null || _m_dSimpleTaskStatis == null || _AWCGGStageBattle.instance == null || _AWCGGStageBattle.instance.BattleMgr == null)
            return;
        _setGoalProgress(_m_dSimpleTaskStatis.CurStep, _m_dSimpleTaskStatis.AllStep);
    }


    //--------Public---------
    public void playAnim(string _animName)
    {
        if (wnd == null || wnd.anim == null)
            return;

        wnd.anim.Play(_animName);
    }
    //----------------------
}
