/*
 * Fills the battle result header from shared state: both camp scores from BattleResultMgr, a win,
 * lose or draw mark from the local team's state, and the battle duration in minutes and seconds.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndResultBackGround : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoResultBackGroud>
{
    public WCGGGUIWndResultBackGround(WCGGGUIMonoResultBackGroud _wnd) : base(_wnd) { }//Nothing todo now.

    protected override void _onShowWnd()
    {
        //Nothing Todo Now.
    }

    protected override void _onHideWnd()
    {
        //Nothing Todo Now.
    }

    protected override void _onReset()
    {
        //Nothing Todo Now.
    }

    protected override void _onDiscard()
    {
        //Nothing Todo Now.
    }

    protected override void _onWndInitDone()
    {
        //Nothing Todo Now.
        if (null == wnd)
        {
            return;
        }
    }

    //界面的刷新
    public void refreshWidow()
    {
        if (null == wnd)
        {
            return;
        }
        var battleResultInfo = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
        if (battleResultInfo == null)
        {
            return;
        }

        if (null == wnd)
        {
            return;
        }

        // Each camp score is set only when that camp exists; a missing camp leaves its label as it
        // was.
        if (battleResultInfo.selfCamp != null)
        {
            ALUGUICommon.setLabelTxt(wnd.txtScoreSelf, battleResultInfo.selfCamp.score);

        }
        if (battleResultInfo.enemyCamp != null)
        {
            ALUGUICommon.setLabelTxt(wnd.txtScoreEnemy, battleResultInfo.enemyCamp.score);
        }

        var curTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (curTeam != null)
        {
            // Each mark shows only for its matching state; a state outside these three hides all
            // of them.
            ALUGUICommon.setGameObjEnable(wnd.victory, curTeam.TeamState == EWCGTeamState.WIN);
            ALUGUICommon.setGameObjEnable(wnd.fail, curTeam.TeamState == EWCGTeamState.LOSE);
            ALUGUICommon.setGameObjEnable(wnd.draw, curTeam.TeamState == EWCGTeamState.DRAW);
        }

        // The duration is divided by 1000 into whole seconds, then shown as mm:ss. 125000 gives
        // 125 s and 02:05; minutes are not capped, so 3725 s shows 62:05.
        Int32 BattleTime = (Int32)(_AWCGGStageBattle.instance.BattleMgr.battleProcessTime / 1000);
        ALUGUICommon.setLabelTxt(wnd.txtBattleTime, string.Format("{0:D2}:{1:D2}", BattleTime / 60, BattleTime % 60));
    }
}
