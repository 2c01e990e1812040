/*
 * Shows a countdown window that closes its own scene when the count ends. EnterScene ignores calls
 * while the scene is entered. Otherwise it enters the scene, which loads the window behind a
 * one-step counter, and its enter delegate shows the window and starts the countdown.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneCountdownTime : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>
{
    protected override void _onEnterScene()
    {
        // A local single-step counter that only passes the load completion on to setSceneInited;
        // it is not kept after this method.
        ALStepCounter stepCounter = new ALStepCounter();
        stepCounter.chgTotalStepCount(1);
        stepCounter.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndCountdownTime.instance.load(stepCounter.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndCountdownTime.instance.discard();
    }

    protected override void _onSceneInited()
    {
    }

    public void EnterScene(long _curTime, int _showTime)
    {
        // A second call while entered is dropped, so the running countdown keeps its original
        // times.
        if (isEntered)
            return;

        enterScene();
        regEnterDelegate(() =>
        {
            WCGGGUIWndCountdownTime.instance.showWnd();
            WCGGGUIWndCountdownTime.instance.setCountdownTime(_curTime, _showTime, () =>
            {
                // When the countdown ends, this scene quits itself.
                quitScene();
            });
        });
    }
}
