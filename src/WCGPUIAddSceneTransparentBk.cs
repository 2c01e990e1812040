/*
 * Wraps the transparent background window as an addition scene: it loads on entry, shows once
 * initialized and is discarded on quit, and setClickOp forwards a click callback, which
 * WCGPUIAddSceneAccountGrid uses to close itself.
 */
using System;

public class WCGPUIAddSceneTransparentBk : _AWCGBasicAdditionUIScene
{
    public WCGPUIAddSceneTransparentBk() { }

    protected override void _onEnterScene()
    {
        WCGPGUIWndTransparentBk.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGPGUIWndTransparentBk.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGPGUIWndTransparentBk.instance.showWnd();
    }

    public void setClickOp(Action _clickOp)
    {
        WCGPGUIWndTransparentBk.instance.setClickOp(_clickOp);
    }
}
