/*
 * Shows one target row for a single battle sub-statistic. initItem stores the statistic, records
 * its done state, and starts a per-frame callback chosen by task type. Every check method this
 * picks does the same thing: a null guard, then _refreshState. _refreshState rewrites the
 * translated description and the progress text every frame, and plays a clip when the done state
 * changes.
 */
using System;

using GarvaFen;

/// <summary>
/// Battle task target item.
/// </summary>
public class WCGGGUIWndBattleTaskTargetItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleTaskTargetItem>
{
    private _AWCGBattleSimpleTaskStatis         _m_dSimpleTaskStatis            =   null;
    /// <summary>
    /// Last IsDone value seen. It is seeded in initItem, so a clip plays only when the state
    /// changes after binding.
    /// </summary>
    private bool                                _m_bIsDone                      =   false;
    private WCGMonoTaskFrameCall                _m_ftFrameTask                  =   null;

	public WCGGGUIWndBattleTaskTargetItem(WCGGGUIMonoBattleTaskTargetItem _wnd)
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
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
    }

    public void initItem(_AWCGBattleSimpleTaskStatis _simpleTask)
    {
        if (_simpleTask == null)
            return;

        _m_dSimpleTaskStatis = _simpleTask;
        // Seeding from the statistic means a task that is already done plays no "compelete" clip
        // on the first frame.
        _m_bIsDone = _m_dSimpleTaskStatis.IsDone;
        _initUpdateTask(_m_dSimpleTaskStatis.TaskType);
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
            _m_ftFrameTask.discard();

        _m_ftFrameTask = null;
    }

    private void _initUpdateTask(EWCGBattleTaskType _type)
    {
        // Discarding first keeps at most one per-frame callback for each item.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_getCurJudgeMethod(_type));
    }

    /// <summary>
    /// Maps each of the nine listed task types to its check method; any other value returns null.
    /// </summary>
    private System.Action _getCurJudgeMethod(EWCGBattleTaskType _type)
    {
        switch(_type)
        {
            case EWCGBattleTaskType.CREATE_ACTOR:
                return _checkCreatActor;
            case EWCGBattleTaskType.DISPATCH_ARMY:
                return _checkDispatchArmy;
            case EWCGBattleTaskType.GET_SKILL:
                return _checkGetSkill;
            case EWCGBattleTaskType.HERO_SKILL:
                return _checkHeroSkill;
            case EWCGBattleTaskType.KILL_ENEMY:
                return _checkKillEnemy;
            case EWCGBattleTaskType.OPERATION:
                return _checkOperation;
            case EWCGBattleTaskType.PRODUCE_ARMY:
                return _checkProduceArmy;
            case EWCGBattleTaskType.TEAM_SKILL:
                return _checkTeamSkill;
            case EWCGBattleTaskType.TEAM_V_RNG:
                return _checkTeamValueRange;
        }
        return null;
    }

    private void _refreshState()
    {
        // The description and progress labels are rewritten on every frame, not only when they
        // change.
        _sameUIChgWhenTaskChg();//task_desc, task_progress等UI相关刷新逻辑一旦Task变化就Check

        // A switch to done plays "compelete"; a switch back to not done plays "on_reach".
        if(_m_dSimpleTaskStatis.IsDone != _m_bIsDone)
        {
            _m_bIsDone = _m_dSimpleTaskStatis.IsDone;
            _chgState(_m_bIsDone ? "compelete" : "on_reach");
        }
    }

    private void _sameUIChgWhenTaskChg()
    {
        if (_m_dSimpleTaskStatis == null || wnd == null)
            return;

        // StatisDesc is a key passed through the text translation singleton, so the label follows
        // the current language.
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.TargetText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_dSimpleTaskStatis.StatisDesc));
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.progressText, string.Format("{0}/{1}", _m_dSimpleTaskStatis.CurStep, _m_dSimpleTaskStatis.AllStep));
    }

    //任务逻辑判定
    public void _checkCreatActor()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }
    public void _checkDispatchArmy()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }
    public void _checkGetSkill()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }
    public void _checkHeroSkill()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }
    public void _checkKillEnemy()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }
    public void _checkOperation()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }
    public void _checkProduceArmy()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }
    public void _checkTeamSkill()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }
    public void _checkTeamValueRange()
    {
        if (_m_dSimpleTaskStatis == null)
            return;

        _refreshState();
    }

    //-------------动画处理-------------
    private void _chgState(string _str)
    {
        // Plays the named clip on wnd.anim, and does nothing when the mono has no anim component.
        if (wnd == null || wnd.anim == null)
            return;

        wnd.anim.Play(_str);
    }
    //-----------------------------------
}
