/*
 * Result window for star-rated battles. Showing it reads the self team's state (FIGHTING when the
 * battle manager or team is missing) and the star count from BattlePVEStarMgr, then plays the
 * mono's result animation for that state. After that animation's duration, a win goes on to the
 * star animation for the star count and fills the goal items from the current PVE level's goals.
 * The confirm button routes to the opponent, grade or reward settlement node, the same way the
 * plain result window does after its honor step.
 */
using System;
using GarvaFen;
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndBattleResultWithStar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleResultWithStar>
{
    /// <summary>
    /// Operation counter passed to delayed animation tasks. Incrementing it on init, show and
    /// discard makes the value earlier tasks captured differ from the current one read through the
    /// getter.
    /// </summary>
    private long _m_lSerialize;

    /// <summary>
    /// One goal-item wrapper per non-null goal mono, built once at init in mono list order; goals
    /// are paired with these wrappers by index.
    /// </summary>
    private List<WCGGGUIWndBattleResultTaskGoalItem> _m_lGoalItemWndList;

    protected WCGGGUIWndBattleResultWithStar()
        : base(EALUIWndLayer.NORMAL)
    {

    }

    private static WCGGGUIWndBattleResultWithStar _g_instance = new WCGGGUIWndBattleResultWithStar();
    public static WCGGGUIWndBattleResultWithStar instance { get { if (_g_instance == null) { _g_instance = new WCGGGUIWndBattleResultWithStar(); } return _g_instance; } }

    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleResultWithStar.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleResultWithStar.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    #region 标准gui函数
    protected override void _onShowWnd()
    {
        _m_lSerialize++;

        EWCGTeamState teamState = EWCGTeamState.FIGHTING;
        if (_AWCGGStageBattle.instance != null)
        {
            if (_AWCGGStageBattle.instance.BattleMgr != null && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null)
            {
                teamState = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.TeamState;
            }
            // The animation is only started when a stage exists, so outside a battle nothing
            // plays.
            _starBattleResultAnim(teamState, WCGSingleton<BattlePVEStarMgr>.instance.starNum);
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
        _m_lSerialize++;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.confirmBtn, _onClickConfirmBtn);

        _m_lSerialize++;
        _m_lGoalItemWndList = new List<WCGGGUIWndBattleResultTaskGoalItem>();
        if (wnd.goal_show_list != null)
        {
            WCGGGUIMonoBattleResultTaskGoalItem tempMo = null;
            for (int i = 0; i < wnd.goal_show_list.Count; i++)
            {
                tempMo = wnd.goal_show_list[i];
                if (tempMo == null)
                {
                    continue;
                }

                _m_lGoalItemWndList.Add(new WCGGGUIWndBattleResultTaskGoalItem(tempMo));
            }
        }
    }

    #endregion 标准gui函数

    private void _showGoalDesc()
    {
        if (wnd == null || !isShow)
        {
            return;
        }

        if (WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo == null)
        {
            return;
        }

        List<WCGPVELevelGoal> goalList = WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo.goalList;
        WCGPVELevelGoal pveLevelGoalItem = null;
        int showCount = 0;
        // Goals and item windows are paired by index, and goals beyond the number of item windows
        // are dropped. For example, 2 goals and 3 items fill items 0 and 1, leave showCount at 2
        // and hide item 2.
        for (int i = 0; i < goalList.Count; i++)
        {
            if (i >= _m_lGoalItemWndList.Count)
            {
                break;
            }

            pveLevelGoalItem = goalList[i];
            if (pveLevelGoalItem == null)
            {
                continue;
            }

            _m_lGoalItemWndList[i].showWnd();
            _m_lGoalItemWndList[i].setGoalItem(pveLevelGoalItem);
            showCount++;
        }

        for (int j = showCount; j < _m_lGoalItemWndList.Count; j++)
        {
            _m_lGoalItemWndList[j].hideWnd();
        }
    }

    /// <summary>
    /// 胜负
    /// </summary>
    /// <param name="_selfTeamState"></param>
    /// <param name="_starNum"></param>
    private void _starBattleResultAnim(EWCGTeamState _selfTeamState, int _starNum)
    {
        if (wnd == null || !isShow)
        {
            return;
        }

        EWCGBattleResultAnimData wnItem = wnd.getResultAnimData(_selfTeamState);
        if (wnItem == null)
        {
            return;
        }
                
        // Only a win continues to stars and goals; a loss or any other state stops after the
        // result animation.
        _playAnim(wnItem.animName, wnItem.durationTime, () =>
        {
            if (_selfTeamState == EWCGTeamState.WIN)
            {
                _onDoneResultAnim(_starNum);
                _showGoalDesc();
            }
        });
    }

    /// <summary>
    /// 星级
    /// </summary>
    /// <param name="_starNum"></param>
    private void _onDoneResultAnim(int _starNum)
    {
        EWCGBattleResultWithStarAnimData animItem = wnd.getStarAnimData(_starNum);
        if (animItem == null)
        {
            return;
        }

        // Passing a null callback means no delayed task is scheduled for the star animation.
        _playAnim(animItem.animName, 0, null);
    }

    private void _playAnim(string _animName, float _animTime, Action _onDoneAction)
    {
        if (wnd == null)
        {
            return;
        }

        if (wnd.anim == null)
        {
            // With no animator the callback runs at once, so the win chain still reaches the stars
            // and goals.
            if (_onDoneAction != null)
            {
                _onDoneAction();
            }
            return;
        }

        wnd.anim.Play(_animName);

        if (_onDoneAction != null)
        {
            // The task receives a stop condition (window gone or hidden), the serial at scheduling
            // time, the delay taken from the result animation data, a getter for the current
            // serial, and the callback to run.
            ALMonoTaskMgr.instance.addMonoTask(new WCGMonoCommonDoneAnimTask(
                () =>
                {
                    return wnd == null || !isShow;

                },

                _m_lSerialize,
                _animTime,

                () =>
                {
                    return _m_lSerialize;
                },

                _onDoneAction));
        }

    }

    private void _onClickConfirmBtn(GameObject _go)
    {
        GoToNextStep();
    }

    public void GoToNextStep()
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
}
