/*
 * Shows the battle arms test window over a transparent background scene. It keeps its own lazily
 * created singleton. Entering uses a two-step counter that marks the scene initialised once both
 * the background's init and the window load are done. The window is then shown and a click on the
 * background quits the scene; quitting also quits the background and discards the window.
 */
using System;
using GarvaFen;

public class WCGGUIAddSceneTestBattleArms : _AWCGBasicAdditionUIScene {
    public static WCGGUIAddSceneTestBattleArms _g_instance = new WCGGUIAddSceneTestBattleArms();
    public static WCGGUIAddSceneTestBattleArms instance {
        get {
            if (null == _g_instance)
                _g_instance = new WCGGUIAddSceneTestBattleArms();
            return _g_instance;
        }
    }

    protected override void _onEnterScene() {
        ALStepCounter _loadStep = new ALStepCounter();
        _loadStep.chgTotalStepCount(2);
        _loadStep.regAllDoneDelegate(setSceneInited);
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.enterScene();
        // One step is counted when the background scene reports itself initialised.
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.regInitDelegate(_loadStep.addDoneStepCount);
        WCGGGUIWndTestBattleArms.instance.load(_loadStep.addDoneStepCount);
    }

    protected override void _onQuitScene() {
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
        WCGGGUIWndTestBattleArms.instance.discard();
    }

    protected override void _onSceneInited() {
        WCGGGUIWndTestBattleArms.instance.showWnd();
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(quitScene);
    }

    /// <summary>
    /// Passes the actor item click handler straight to the window's ClickActorItem.
    /// </summary>
    public void SetClickActorItem(Action<WCGActorRefObj, WCGActorLevel> _clickActorItem)
    {
        WCGGGUIWndTestBattleArms.instance.ClickActorItem = _clickActorItem;
    }
}
