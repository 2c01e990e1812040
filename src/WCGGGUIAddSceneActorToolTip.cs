/*
 * Addition UI scene with four tooltip windows: actor/building, team skill, text and operation.
 * Entering loads all four, and an ALStepCounter calls setSceneInited once the loads have reported
 * done. Each show method goes through _showTip, which runs its setup at once when the scene is
 * inited and otherwise enters the scene and queues the setup.
 */
using GarvaFen;

using System;
using UnityEngine;

public class WCGGGUIAddSceneActorToolTip : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>
{
    public WCGGGUIAddSceneActorToolTip()
    {

    }

    protected override void _onEnterScene()
    {
        ALStepCounter stepCounter = new ALStepCounter();
        // The count must match the four load calls below, each of which reports one step through
        // addDoneStepCount.
        stepCounter.chgTotalStepCount(4);
        stepCounter.regAllDoneDelegate(setSceneInited);

        WCGGGUIWndActorToolTip.instance.load(stepCounter.addDoneStepCount);
        WCGGGUIWndTeamSkillToolTip.instance.load(stepCounter.addDoneStepCount);
        WCGGGUIWndTextToolTip.instance.load(stepCounter.addDoneStepCount);
        WCGGGUIWndActorOperationToolTip.instance.load(stepCounter.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndActorToolTip.instance.discard();
        WCGGGUIWndTeamSkillToolTip.instance.discard();
        WCGGGUIWndTextToolTip.instance.discard();
        WCGGGUIWndActorOperationToolTip.instance.discard();
    }

    protected override void _onSceneInited()
    {

    }

    public void showActorTooltip(WCGActorRefObj _actorRef, int _level, WCGActorLogic _condition)
    {
        // Only the actor reference is checked; level and condition are passed on as given.
        if (_actorRef == null)
        {
            Debug.LogError("_actorRef == null || _actorLevel == null");
            return;
        }

        _showTip(() =>
        {
            // Actor and building tips share this window and differ only in which detail setter
            // runs.
            WCGGGUIWndActorToolTip.instance.showWnd();
            WCGGGUIWndActorToolTip.instance.setActorDetail(_actorRef, _level, _condition);
        });
    }

    public void showBuildingToolTip(WCGActorRefObj _buildingRefObj, int _level)
    {
        _showTip(() =>
        {
            WCGGGUIWndActorToolTip.instance.showWnd();
            WCGGGUIWndActorToolTip.instance.setBuildingDetail(_buildingRefObj, _level);
        });
    }

    public void showTeamskillToolTip(TeamSkillObj _skillObj)
    {
        _showTip(() =>
        {
            WCGGGUIWndTeamSkillToolTip.instance.showWnd();
            WCGGGUIWndTeamSkillToolTip.instance.setTeamSkillDetail(_skillObj);
        });
    }

    public void showOperationToolTip(WCGActorOperation _operation)
    {
        _showTip(() =>
        {
            WCGGGUIWndActorOperationToolTip.instance.showWnd();
            WCGGGUIWndActorOperationToolTip.instance.setOpertionDetail(_operation);
        });
    }

    public void showTextToolTip(string _textLanguageKey)
    {
        _showTip(() =>
        {
            WCGGGUIWndTextToolTip.instance.showWnd();
            WCGGGUIWndTextToolTip.instance.setTextDesc(_textLanguageKey);
        });
    }

    /// <summary>
    /// Hides all four windows, whichever one is showing.
    /// </summary>
    public void hideTip()
    {
        WCGGGUIWndActorToolTip.instance.hideWnd();
        WCGGGUIWndTeamSkillToolTip.instance.hideWnd();
        WCGGGUIWndTextToolTip.instance.hideWnd();
        WCGGGUIWndActorOperationToolTip.instance.hideWnd();
    }

    /********** 内部函数 **********/
    protected void _showTip(Action _initDelegate)
    {
        // Checks isInited rather than isEntered, so a request made while loading is still going on
        // also takes the queue branch.
        if (isInited == true)
        {
            if (_initDelegate != null)
            {
                _initDelegate();
            }
        }
        else
        {
            enterScene();
            regInitDelegate(_initDelegate);
        }
    }
}
