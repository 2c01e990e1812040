/*
 * Overlay scene for the data-analysis window: entering starts its load and then registers
 * setSceneInited as the load-done delegate, the init step shows the window, and quitting discards
 * it.
 */
using UnityEngine;
public partial class WCGGGUIAddSceneDataAnalysis : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>
{
    // Self Properties & Methods (本类属性和方法)
}

// EOF

public partial class WCGGGUIAddSceneDataAnalysis
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        WCGGGUIWndDataAnalysis.instance.load();
        WCGGGUIWndDataAnalysis.instance.regLoadDoneDelegate(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndDataAnalysis.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndDataAnalysis.instance.showWnd();
    }
}
