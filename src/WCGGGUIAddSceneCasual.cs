/*
 * Loads every object of the casual window manager on enter and discards them on quit. showScene
 * enters first if needed and shows the casual window after initialization. hideScene hides the
 * window and then runs the callback; if the scene was never entered, it only runs the callback.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneCasual : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCasual>
{
    protected override void _onEnterScene()
    {
        WCGGGUICasualWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUICasualWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {
    }

    public void hideScene(System.Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
                _delegate();

            return;
        }

        WCGGGUIWndCasual.instance.hideWnd();

        if (_delegate != null)
            _delegate();
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            // The window's showWnd is registered directly as the init delegate.
            regInitDelegate(WCGGGUIWndCasual.instance.showWnd);
        }
        else
        {
            WCGGGUIWndCasual.instance.showWnd();
        }
    }
}
