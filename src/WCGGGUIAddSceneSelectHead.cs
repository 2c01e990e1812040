/// <summary>
/// Wraps the head-selection window as an additional UI scene: entering loads the window and marks
/// the scene initialised when it has loaded, quitting discards it, and show opens it on a chosen
/// tab.
/// </summary>
public class WCGGGUIAddSceneSelectHead : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSelectHead> {
    protected override void _onEnterScene() {
        WCGGGUIWndPlayerDetailsHead.instance.load(setSceneInited);
    }

    protected override void _onQuitScene() {
        WCGGGUIWndPlayerDetailsHead.instance.discard();
    }

    protected override void _onSceneInited() {
    }

    //=======================================================
    public void show(EWCGHeadTab _type = EWCGHeadTab.CHANGE_HEAD) {
        // If the scene is not entered yet, show enters it and calls itself again with the same tab
        // from the enter delegate, so the window is shown only after entry.
        if (!isEntered) {
            enterScene();
            regEnterDelegate(
                () => {
                    show(_type);
                }
            );

            return;
        }

        WCGGGUIWndPlayerDetailsHead.instance.show(_type);

        WCGGGUIWndPlayerDetailsHead.instance.showWnd();
    }
}
