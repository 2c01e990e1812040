// UI显式控制
public class WCGUIExplicitControlMgr : WCGSingleton<WCGUIExplicitControlMgr>
{
    #region 对根据参数设置UI的刷新
    /// <summary>
    /// Re-applies every flag the battle manager reports, for use when several flags may have
    /// changed at once. Some widgets receive the flag directly. The battle bar, resource bar,
    /// minimap, top-bar score and task window are only told to refresh, with no argument.
    /// </summary>
    public void refreshWndEnableState()
    {
        WCGGGUIWndBattleRecOperationBar.instance.setTechnologyBtnEnable(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.TECHNOLOGY));
        WCGGGUIWndBattleTopBar.instance.chgMenuPanelShow(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.BATTLE_MENU));
        WCGGGUIWndBattleTopBar.instance.chgQuickCommunicationUIState(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.QUICK_COMMUNICATION));

        WCGGGUIWndBattleBar.instance.refreshViewWithWndType();
        WCGGGUIWndBattleRes.instance.refreshViewWithWndType();

        // The minimap can be null, so it is refreshed only when present; setWndEnable makes the
        // same check.
        if (WCGGGUIWndBattle.instance.miniMap != null)
        {
            WCGGGUIWndBattle.instance.miniMap.refreshViewWithWndType();
        }

        WCGGGUIWndBattleTopBar.instance.refreshShowWNd();

        if (_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.AUTO_ADD_MAN))
            WCGGGUIWndBattleAutoResurrectActorBar.instance.showWnd();
        else
            WCGGGUIWndBattleAutoResurrectActorBar.instance.hideWnd();

        // The technology tree and option windows are only ever hidden here, never opened, so a
        // true flag leaves them in whatever state they already have.
        if (!_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.TECHNOLOGY_UI))
        {
            WCGGGUIWndBattleTechnologyTrees.instance.hideWnd();
        }

        if (!_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.BATTLE_MENU_UI))
        {
            WCGGGUIWndSetOption.instance.hideWnd();
        }

        WCGGGUIWndBlood.instance.chgOperationProgressShow();
        WCGGGUIWndBattleTask.instance.refreshViewWithWndType();
        // The player detail entries, and the show or hide of the BATTLE_TASK window, are handled
        // only in setWndEnable, not in this full refresh.
        WCGGGUIWndBattleTaskGoal.instance.refreshShowWnd(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.BATTLE_TASK_GOAL));
    }

    /// <summary>
    /// Applies a single changed flag, touching only the widgets tied to that type; a type not
    /// listed in the chain does nothing. Only some branches pass _isShow on, and the others ignore
    /// it and just refresh their widget.
    /// </summary>
    public void setWndEnable(EWCGWndType _type,bool _isShow)
    {
        if (_type == EWCGWndType.TECHNOLOGY)
        {
            WCGGGUIWndBattleRecOperationBar.instance.setTechnologyBtnEnable(_isShow);
        }
        else if (_type == EWCGWndType.BATTLE_MENU)
        {
            WCGGGUIWndBattleTopBar.instance.chgMenuPanelShow(_isShow);
        }
        else if (_type == EWCGWndType.PRODUCE_MINUS
            || _type == EWCGWndType.BATTLE_CARD_NUM
            || _type == EWCGWndType.CARD
            || _type == EWCGWndType.PLAYER_SKILL)
        {
            // Any of these four types leads to the same full refresh of the battle bar.
            WCGGGUIWndBattleBar.instance.refreshViewWithWndType();
        }
        else if (_type == EWCGWndType.GOLD
            || _type == EWCGWndType.ROUGH
            || _type == EWCGWndType.POPULATION)
        {
            WCGGGUIWndBattleRes.instance.refreshViewWithWndType();
        }
        else if (_type == EWCGWndType.MINIMAP_NOOP
            || _type == EWCGWndType.MINIMAP_OP)
        {
            // Both minimap types share one refresh, guarded against a missing minimap.
            if(WCGGGUIWndBattle.instance.miniMap != null)
                WCGGGUIWndBattle.instance.miniMap.refreshViewWithWndType();
        }
        else if (_type == EWCGWndType.SCORE)
        {
            WCGGGUIWndBattleTopBar.instance.refreshShowWNd();
        }
        else if (_type == EWCGWndType.AUTO_ADD_MAN)
        {
            if (_isShow)
                WCGGGUIWndBattleAutoResurrectActorBar.instance.showWnd();
            else
                WCGGGUIWndBattleAutoResurrectActorBar.instance.hideWnd();
        }
        else if (_type == EWCGWndType.TECHNOLOGY_UI)
        {
            if (_isShow)
                WCGGGUIWndBattleTechnologyTrees.instance.showWnd();
            else
                WCGGGUIWndBattleTechnologyTrees.instance.hideWnd();
        }
        else if (_type == EWCGWndType.BATTLE_MENU_UI)
        {
            // This branch hides the option window whether _isShow is true or false.
            WCGGGUIWndSetOption.instance.hideWnd();
        }
        else if (_type == EWCGWndType.OPERATION_PROGRESS_CLOSTBTN)
        {
            // Like the full refresh, this call takes no flag, so _isShow has no effect here.
            WCGGGUIWndBlood.instance.chgOperationProgressShow();
        }
        else if (_type == EWCGWndType.BATTLE_PLAYER_DETAIL)
        {
            WCGGGUIWndBattleTopBar.instance.chgPlayerDetailShow(_isShow);
        }
        else if (_type == EWCGWndType.BATTLE_PLAYER_DETAIL_UI)
        {
            if (_isShow)
                WCGGGUIWndBattlePlayerDetail.instance.showWnd();
            else
                WCGGGUIWndBattlePlayerDetail.instance.hideWnd();
        }
        else if (_type == EWCGWndType.BATTLE_TASK)
        {
            if (_isShow)
                WCGGGUIWndBattleTask.instance.showWnd();
            else
                WCGGGUIWndBattleTask.instance.hideWnd();
        }
        else if (_type == EWCGWndType.QUICK_COMMUNICATION)
        {
            // The quick communication state on the top bar is set directly from _isShow.
            WCGGGUIWndBattleTopBar.instance.chgQuickCommunicationUIState(_isShow);
        }
        else if (_type == EWCGWndType.BATTLE_TASK_GOAL)
        {
            WCGGGUIWndBattleTaskGoal.instance.refreshShowWnd(_isShow);
        }
    }
    #endregion

}
