/*
 * Loads every qualifying window object on entry and discards them all on quit. showScene shows the
 * qualifying window, deferring it to an init delegate on the first entry. hideScene only hides
 * that window and leaves the scene entered. In both cases hideScene runs the caller's callback.
 */
using System;

public class WCGGGUIAddSceneQualifying : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQualifying>
{
    protected override void _onEnterScene()
    {
        WCGGGUIQualifyingWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIQualifyingWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {

    }

    /// <summary>
    /// Runs the callback immediately whether or not the scene was entered. Only the hide step
    /// depends on isEntered.
    /// </summary>
    public void hideScene(Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }
        WCGGGUIWndQualifying.instance.hideWnd();
        if (_delegate != null)
        {
            _delegate();
        }
    }

    /// <summary>
    /// On the first entry, showing waits until all objects are loaded and the scene is inited.
    /// </summary>
    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(WCGGGUIWndQualifying.instance.showWnd);
            return;
        }
        WCGGGUIWndQualifying.instance.showWnd();
    }

}
