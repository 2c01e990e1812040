/*
 * Shows the SDK bind window over a transparent background scene. Entering enters that background
 * scene and loads the bind window, and a counter of 2 steps marks this scene inited only once both
 * are ready. Quitting quits the background and discards the window.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneSDK : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSDK>
{
    protected override void _onEnterScene()
    {
        ALStepCounter stepCounter = new ALStepCounter();
        stepCounter.chgTotalStepCount(2);
        stepCounter.regAllDoneDelegate(setSceneInited);

        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.enterScene();
        // The background counts as one step through its own init delegate; the window load is the
        // other step.
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.regInitDelegate(stepCounter.addDoneStepCount);

        WCGGGUIWndSDKBind.instance.load(stepCounter.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();

        WCGGGUIWndSDKBind.instance.discard();
    }

    protected override void _onSceneInited()
    {
        // Passes null as the background's click operation once both parts are ready.
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(null);
    }

    /// <summary>
    /// When the scene is already entered, the call returns at once, so a second call neither
    /// re-enters nor re-shows the window.
    /// </summary>
    public void EnterSceneForSDKBind()
    {
        if (isEntered)
            return;
        enterScene();
        regEnterDelegate(() =>
        {
            WCGGGUIWndSDKBind.instance.showWnd();
        });
    }

}
