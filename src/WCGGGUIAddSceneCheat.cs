/*
 * Loads the cheat window on enter, shows it once loading finishes through setSceneInited, and
 * discards it on quit.
 */
using UnityEngine;

public class WCGGGUIAddSceneCheat : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCheat>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndCheat.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndCheat.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndCheat.instance.showWnd();
    }
}
