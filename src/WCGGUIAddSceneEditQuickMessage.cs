/*
 * Runs the quick message editing window as an additional UI scene: all objects of its window
 * manager load on entering, the initialised scene then shows the window, and quitting discards
 * them all.
 */
using GarvaFen;

//=============================================
//  编辑快捷短语场景
//=============================================
public class WCGGUIAddSceneEditQuickMessage : _ATWCGBasicAdditionUIScene<WCGGUIAddSceneEditQuickMessage> {
    protected override void _onEnterScene() {
        WCGGGUIEditQuickMessageWndMgr.instance.loadAllObj(
            () => {
                setSceneInited();
            }
        );
    }

    protected override void _onQuitScene() {
        WCGGGUIEditQuickMessageWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited() {
        WCGGGUIWndEditQuickMessage.instance.showWnd();
    }
}
