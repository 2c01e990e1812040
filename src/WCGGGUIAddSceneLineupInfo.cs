/*
 * Shows the lineup info bar, either for a custom battle or for match readiness. Entering loads the
 * bar through a one-step counter. Init subscribes the bar's refresh methods to team member and
 * match events, and quitting unsubscribes them, discards the bar and quits the countdown scene if
 * it is up. The two entry methods differ in where the lineup comes from: the custom battle team
 * member list or the match manager's own camp. Only the match path starts the countdown.
 */
using System;
using GarvaFen;

public class WCGGGUIAddSceneLineupInfo : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>
{
    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onEnterScene()
    {
        var __step = new ALStepCounter();
        // The counter has one step, for the single load below, and fires setSceneInited when it
        // completes.
        __step.chgTotalStepCount(1);
        __step.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndCommonLineupInfoBar.instance.load(__step.addDoneStepCount);
    }

    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onQuitScene()
    {
        WCGGGUIWndCommonLineupInfoBar.instance.discard();

        // These removals mirror the additions in _onSceneInited. Without them, the next entry
        // would attach the same handlers a second time.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onTeamMemberLineupInfoChg -= WCGGGUIWndCommonLineupInfoBar.instance.refreshLineupInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberReadyStateChg -= WCGGGUIWndCommonLineupInfoBar.instance.refreshByTeamMemberInfo;

        WCGSingleton<WCGMatchMgr>.instance.onLineupChg -= WCGGGUIWndCommonLineupInfoBar.instance.refreshByTeamMemberInfo;

        // The countdown scene entered by EnterSceneForMatchReady is closed together with the bar.
        if (WCGGGUIAddSceneCountdownTime.instance.isEntered)
        {
            WCGGGUIAddSceneCountdownTime.instance.quitScene();
        }
    }

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onTeamMemberLineupInfoChg += WCGGGUIWndCommonLineupInfoBar.instance.refreshLineupInfo;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberReadyStateChg += WCGGGUIWndCommonLineupInfoBar.instance.refreshByTeamMemberInfo;

        WCGSingleton<WCGMatchMgr>.instance.onLineupChg += WCGGGUIWndCommonLineupInfoBar.instance.refreshByTeamMemberInfo;
    }
    #region Fuctions
    //------------------------------------------------------------------------------------------------------------------------
    public void EnterSceneForCustomBattle()
    {
        // When the scene is already entered, this returns without showing or refreshing the bar.
        if (isEntered)
            return ;
        enterScene();
        regEnterDelegate(delegate()
        {
            WCGGGUIWndCommonLineupInfoBar.instance.showWnd();
            WCGGGUIWndCommonLineupInfoBar.instance.refreshLineupInfo(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getTeamMemberLineupInfoList());
        });
    }


    //------------------------------------------------------------------------------------------------------------------------
    public void EnterSceneForMatchReady()
    {
        // This call sits before the entered check, so the countdown scene is entered on every
        // call, even when the bar is already up.
        WCGGGUIAddSceneCountdownTime.instance.EnterScene(WCGSingleton<WCGMatchMgr>.instance.LeftTime, 10);

        if (isEntered)
            return;

        enterScene();
        regEnterDelegate(delegate()
        {
            WCGGGUIWndCommonLineupInfoBar.instance.showWnd();
            // The match path fills the bar from the match manager's own camp player list instead
            // of the custom battle team list.
            WCGGGUIWndCommonLineupInfoBar.instance.refreshLineupInfo(WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList);
        });
    }


    //------------------------------------------------------------------------------------------------------------------------
    public void hideScene(Action _delegate)
    {
        // The callback runs even when the scene is not entered.
        if (!isEntered)
        {
            if (null != _delegate)
            {
                _delegate();
            }
            return;
        }            
                
        WCGGGUIWndCommonLineupInfoBar.instance.hideWnd();

        if (null != _delegate)
        {
            _delegate();
        }
    }
	#endregion
}
