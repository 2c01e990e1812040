/*
 * Shows the battle log test window over a transparent background scene. Entering waits, through a
 * two-step counter, for the background's init and the window load before initialising. The window
 * is then shown and a background click quits the scene, which quits the background and discards
 * the window.
 */
using GarvaFen;

public class WCGGUIAddSceneTestBattleLog : _AWCGBasicAdditionUIScene {
    protected override void _onEnterScene() {
        ALStepCounter _loadStep = new ALStepCounter();
        _loadStep.chgTotalStepCount(2);
        _loadStep.regAllDoneDelegate(setSceneInited);
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.enterScene();
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.regInitDelegate(_loadStep.addDoneStepCount);
        WCGGGUIWndTestBattleLog.instance.load(_loadStep.addDoneStepCount);
    }

    protected override void _onQuitScene() {
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
        WCGGGUIWndTestBattleLog.instance.discard();
    }

    protected override void _onSceneInited() {
        WCGGGUIWndTestBattleLog.instance.showWnd();
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(quitScene);
    }
}
