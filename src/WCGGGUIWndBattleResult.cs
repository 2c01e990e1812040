/*
 * Outcome window shown at battle end. Showing it plays a win, lose or draw trigger on
 * approachAnim, chosen from the self team's state, and the confirm button drives GoToNextStep.
 * That step queues the player-honor node with afterPlayerHonorShow as its callback when the result
 * carries an honor, and otherwise calls afterPlayerHonorShow directly. afterPlayerHonorShow hides
 * this window, shows the settlement background and queues the next settlement node, or returns to
 * main when there is no result info.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleResult : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleResult>
{
    private Action _m_acClickConfirm;

    protected WCGGGUIWndBattleResult()
        : base(EALUIWndLayer.NORMAL)
    {

    }

    private static WCGGGUIWndBattleResult _g_instance = new WCGGGUIWndBattleResult();

    /// <summary>
    /// Rebuilds the instance only if the static field was cleared; the protected constructor keeps
    /// creation inside this class.
    /// </summary>
    public static WCGGGUIWndBattleResult instance { get { if (_g_instance == null) { _g_instance = new WCGGGUIWndBattleResult(); } return _g_instance; } }

    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleResult.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleResult.objName; } }

    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }




    #region 标准gui函数
    protected override void _onShowWnd()
    {
        // Each link from the stage to the self team is checked, so showing the window outside a
        // battle plays no outcome animation.
        if (_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.BattleMgr != null && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null)
        {
            setOutComeAnim(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.TeamState);
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {

    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.confirmBtn, _onClickConfirmBtn);
    }


    #endregion 标准gui函数
    public void approachAnimPlay(string _trigger)
    {
        if (wnd != null)
        {
            wnd.approachAnim.SetTrigger(_trigger);
        }
    }

    private void _onClickConfirmBtn(GameObject _go)
    {
        GoToNextStep();
    }

    public void GoToNextStep()
    {
        if (WCGSingleton<BattleResultMgr>.instance.BattleResultInfo == null)
        {
            afterPlayerHonorShow();
            return;
        }

        //玩家战斗牌展示
        ZALSALIO.p010_BattleOp.ZALSALIO_010_036_PlayerHonor playerHonorInfo = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo.showPlayerHonor;
        // With no honor to show, the honor node is skipped and routing continues at once.
        if (playerHonorInfo == null)
        {
            afterPlayerHonorShow();
            return;
        }
        // The queue node gets the honor type, its count and afterPlayerHonorShow, so routing
        // resumes only after the honor display finishes.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBattleSettlementPlayerHonorNode((EWCGBattleSettlementHonor)playerHonorInfo.getBattleSettlementHonorType(), playerHonorInfo.getCount(), afterPlayerHonorShow));
    }

    public void afterPlayerHonorShow()
    {
        WCGBattleResultInfo playerHonorInfo = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
        if (playerHonorInfo == null)
        {
            _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.ReturnToMain();
            return;
        }

        this.hideWnd();

        WCGGGUIWndSettleBackGround.instance.showWnd();

        //回放或入侵
        if (playerHonorInfo.IsReplay || (_AWCGGStageBattle.instance) is WCGGStageBattleAudience)
        {
            // Replays and audience stages get the opponent summary. This check runs before the
            // ladder one, so a ladder replay still lands here. Other ladder rooms go to the grade
            // screen and all remaining rooms go to rewards.
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBattleSettlementOpponentNode());
        }
        else if (playerHonorInfo.roomType == EWCGRoomType.LADDER)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBattleSettlementGradeNode());
        }
        else
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBattleSettlementRewardNode());
        }       
    }

    /// <summary>
    /// 设置战斗结果
    /// </summary>
    /// <param name="_selfTeamState">胜负</param>
    public void setOutComeAnim(EWCGTeamState _selfTeamState)
    {
        if (wnd == null)
        {
            return;
        }

        if (_selfTeamState == EWCGTeamState.WIN)
        {
            approachAnimPlay("win");
        }
        else if (_selfTeamState == EWCGTeamState.LOSE)
        {
            approachAnimPlay("lose");
        }
        else
        {
            // Any state other than WIN or LOSE plays the draw trigger.
            approachAnimPlay("draw");
        }
    }
}
