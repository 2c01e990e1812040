/*
 * Loads every object of the custom battle audience window manager on enter and discards them on
 * quit. showScene enters the scene if needed and shows the audience window once initialized.
 * hideScene hides that window and then runs the callback; if the scene was never entered, it only
 * runs the callback.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneCustomBattleAudience : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleAudience>
{
    protected override void _onEnterScene()
    {
        WCGGGUICustomBattleAudienceWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUICustomBattleAudienceWndMgr.instance.discardAllObj();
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

        WCGGGUIWndCustomBattleAudienceShow.instance.hideWnd();

        if (_delegate != null)
            _delegate();
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            // Deferred because the manager's loads may still be pending after enterScene.
            regInitDelegate(() =>
            {
                WCGGGUIWndCustomBattleAudienceShow.instance.showWnd();
            });
        }
        else
        {
            WCGGGUIWndCustomBattleAudienceShow.instance.showWnd();
        }
    }
}
