/*
 * A battle HUD scene. Entering loads the battle window manager through a one-step counter that
 * calls setSceneInited. It also subscribes to the surrender events of the local team's camp.
 * _onSceneInited sets up a sparse first layout with most battle windows hidden, and
 * refreshSceneInfo later shows and refreshes the full HUD. The surrender handler drives the
 * surrender tip bar from the camp's per-group vote state. Quitting unsubscribes when a stage still
 * exists, discards the windows and closes the actor tooltip scene if it is open.
 */
using System;
using UnityEngine;

/// <summary>
/// 战斗界面
/// </summary>
public class WCGGUISceneBattle : _ATWCGBasicUIScene<WCGGUISceneBattle> {
    public System.Action<Vector2> onBattleDragCancelScreenPos;
    public System.Action<bool> onBattleSetCancelRecShow;

    public WCGGUISceneBattle()
        : base()
    {
        // Both are public hooks that start unset for each new scene object.
        onBattleDragCancelScreenPos = null;
        onBattleSetCancelRecShow = null;
    }

    /// <summary>
    /// 界面接口
    /// </summary>
    protected override void _onEnterScene()
    {
		//加载winmgr资源
        GarvaFen.ALStepCounter tmpStepCounter = new GarvaFen.ALStepCounter();
        tmpStepCounter.chgTotalStepCount(1);
        // With a total of 1, the manager's single load-done call completes the counter and inits
        // the scene.
        tmpStepCounter.regAllDoneDelegate(setSceneInited);

        WCGGGUIBattleWndMgr.instance.loadAllObj(tmpStepCounter.addDoneStepCount);

        //注册监听事件
        _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.onSurrenderChg += this.onSurrenderChg;
        // These subscriptions on the self team's camp must be matched by the removals in
        // _onQuitScene.
        _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.onSurrenderDoneChg += this.onSurrenderDoneChg;
    }

    /// <summary>
    /// 界面接口
    /// </summary>
    protected override void _onQuitScene()
    {
        // The removal is skipped when the stage instance is already gone, so quitting does not
        // dereference a missing stage.
        if (_AWCGGStageBattle.instance != null)
        {
            //注销监听事件
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.onSurrenderChg -= this.onSurrenderChg;
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.onSurrenderDoneChg -= this.onSurrenderDoneChg;
        }

        // Discarded here, so the next entry reloads all battle windows.
        WCGGGUIBattleWndMgr.instance.discardAllObj();

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.quitScene();
        }
    }

    /// <summary>
    /// 界面初始化完成后，初始化界面UI
    /// </summary>
    protected override void _onSceneInited()
    {
        WCGGGUIWndBattleCommunication.instance.hideWnd();
        WCGGGUIWndBattleQuickMessageNotice.instance.showWnd();

        WCGGGUIWndBattle.instance.hideWnd();
        WCGGGUIWndBattleRes.instance.hideWnd();
        WCGGGUIWndBlood.instance.hideWnd();
        WCGGGUIWndBloodNoOp.instance.hideWnd();

        WCGGGUIWndBattleBar.instance.hideWnd();
        WCGGGUIWndUseTeamSkillOpBar.instance.showWnd();
        // The bar window is shown but its op is hidden.
        WCGGGUIWndUseTeamSkillOpBar.instance.hideOp();
        WCGGGUIWndUseMarkOpBar.instance.hideWnd();
        WCGGGUIWndBattleTopBar.instance.showWnd();
        WCGGGUIWndBattleTips.instance.showWnd();
        WCGGGUIWndBattleWarnings.instance.showWnd();
        WCGGGUIWndSelectedDispatchTip.instance.showWnd();
        // The window is shown but immediately scaled to hidden.
        WCGGGUIWndSelectedDispatchTip.instance.scaleHide();
        WCGGGUIWndBattleRecOperationBar.instance.showWnd();
        WCGGGUIWndBattleAutoResurrectActorBar.instance.showWnd();
        WCGGGUIWndBattleTechnologyTrees.instance.hideWnd();
        WCGGGUIWndBattleDragCancel.instance.showWnd();
        WCGGGUIWndBattleSurrenderTipBar.instance.hideWnd();
        WCGGGUIWndBattleHorseRaceLamp.instance.showWnd();
        // Shown at scale 0.
        WCGGGUIWndBattleHorseRaceLamp.instance.scaleWnd(0);
        WCGGGUIWndBattlePlayerDetail.instance.hideWnd();
        WCGGGUIWndBattleVoiceBar.instance.hideWnd();
        WCGGGUIWndBattleContinueKillBar.instance.showWnd();
        WCGGGUIWndBattleFriendPopulationBar.instance.showWnd();
    }

    public void refreshSceneInfo()
    {
        // The top bar is shown first and then combines scores, before the other windows are shown.
        WCGGGUIWndBattleTopBar.instance.showWnd();
        WCGGGUIWndBattleTopBar.instance.combineScoreChg();

        WCGGGUIWndBattle.instance.showWnd();
        WCGGGUIWndBattleRes.instance.showWnd();
        WCGGGUIWndBlood.instance.showWnd();
        WCGGGUIWndBloodNoOp.instance.showWnd();
        // Battle players see the ALL view; the audience scene uses BLOOD.
        WCGGGUIWndBloodNoOp.instance.bloodNoOpView = EWCGBloodNoOpView.ALL;
        WCGGGUIWndBattleBar.instance.showWnd();
        WCGGGUIWndBattleBar.instance.refreshAllItem();
        WCGGGUIWndBattleWarnings.instance.showWnd();
        WCGGGUIWndBattleRecOperationBar.instance.showWnd();
        WCGGGUIWndBattleAutoResurrectActorBar.instance.showWnd();
        WCGGGUIWndBattleTechnologyTrees.instance.hideWnd();
        WCGGGUIWndBattleDragCancel.instance.showWnd();
        WCGGGUIWndBattleSurrenderTipBar.instance.refreshWnd();
        // After the windows are shown, the explicit control manager reapplies their enable state.
        WCGSingleton<WCGUIExplicitControlMgr>.instance.refreshWndEnableState();
        WCGGGUIWndBattlePlayerDetail.instance.hideWnd();
        WCGGGUIWndBattleVoiceBar.instance.showWnd();
        WCGGGUIWndBattleTask.instance.refreshViewWithWndType();
        WCGGGUIWndBattleContinueKillBar.instance.showWnd();
        WCGGGUIWndBattleFriendPopulationBar.instance.showWnd();
    }

    private void onSurrenderChg(bool _isSurrender, WCGBattleTeam _team)
    {
        // Incomplete team or camp data is ignored and no tip bar appears.
        if (_team == null
            || _team.campInfo == null
            || _team.campInfo.campObj == null
            || _team.campInfo.campObj.group_list == null)
        {
            return;
        }
        //单人玩法
        if (_team.campInfo.campObj.group_list.Count == 1)
        {
            // A camp with a single group gets no surrender tip bar.
            return;
        }

        // The bar is shown only if hidden, so repeated events do not re-show it.
        if (!WCGGGUIWndBattleSurrenderTipBar.instance.isShow)
        {
            WCGGGUIWndBattleSurrenderTipBar.instance.showWnd();
        }
        // The local player may still vote only when their own group has neither surrendered nor
        // declined (SURRENDERING); otherwise the vote is done (SURRENDER_DONE).
        WCGGGUIWndBattleSurrenderTipBar.instance.setIsSurrender(_isSurrender, _team,
            (!_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getGroupIsSurrender(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id)
            && !_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getGroupIsDissurrender(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id))
            ? WCGSurrenderState.SURRENDERING : WCGSurrenderState.SURRENDER_DONE);
    }

    /// <summary>
    /// Subscribed and unsubscribed alongside onSurrenderChg, but the body does nothing.
    /// </summary>
    private void onSurrenderDoneChg(bool _surrenderSuccess)
    {
    }
    #region 公共属性
    /// <summary>界面类型</summary>
    public override EWCGUISceneType sceneType { get { return EWCGUISceneType.BATTLE; } }
    /// <summary>是否需要场景检查</summary>
    public override bool needCheckTutorial { get { return false; } }
    /// <summary>界面是否能显示功能奖励</summary>
    public override bool canShowGetItemNotice { get { return false; } }
    /// <summary>界面业务类型</summary>
    public override EWCGUIViewType viewType { get { return EWCGUIViewType.BATTLE; } }
    /// <summary>UI场景检查完成处理通知接口</summary>
    protected override void _onSceneCheckDone() { }
    /// <summary> 处理角色(role)界面切换后通知对应的scene执行相应的处理，currViewType为打开的界面类型 </summary>
    /// <param name="_viewType">界面类型</param>
    protected override void _onEnterView(EWCGUIViewType _viewType) { }
    #endregion
}
