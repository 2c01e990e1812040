/*
 * Runs the first-time race selection window as an additional UI scene: it loads on entering, the
 * finished load initialises the scene, which then shows it, and quitting discards it.
 */
using GarvaFen;

public class WCGGGUIAddSceneSelectRace : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSelectRace> {
    protected override void _onEnterScene() {
        WCGGGUIWndFirstTimesSelectRace.instance.load(setSceneInited);
    }

    protected override void _onQuitScene() {
        WCGGGUIWndFirstTimesSelectRace.instance.discard();
    }

    protected override void _onSceneInited() {
        WCGGGUIWndFirstTimesSelectRace.instance.showWnd();
    }
}
