/*
 * Hosts the custom battle ready window. Entering loads every object of its window manager, and
 * quitting discards them. showScene and hideScene toggle the ready window, with showScene entering
 * the scene first if needed. Quitting also closes the audience and room change scenes when they
 * are entered, so they are closed together with the ready scene.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneCustomBattleReady : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleReady>
{
    protected override void _onEnterScene()
    {
        WCGGGUICustomBattleReadyWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUICustomBattleReadyWndMgr.instance.discardAllObj();

        // Each dependent scene is quit only if it is entered.
        if (WCGGGUIAddSceneCustomBattleAudience.instance.isEntered)
            WCGGGUIAddSceneCustomBattleAudience.instance.quitScene();

        if (WCGGGUIAddSceneCustomBattleRoomChange.instance.isEntered)
            WCGGGUIAddSceneCustomBattleRoomChange.instance.quitScene();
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

        WCGGGUIWndCustomBattleReady.instance.hideWnd();

        if (_delegate != null)
            _delegate();
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            // showWnd is registered as the init delegate so it runs only after loading completes.
            regInitDelegate(WCGGGUIWndCustomBattleReady.instance.showWnd);
        }
        else
        {
            WCGGGUIWndCustomBattleReady.instance.showWnd();
        }
    }
}
