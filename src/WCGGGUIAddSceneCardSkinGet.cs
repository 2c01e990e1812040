/*
 * Presents a card skin acquisition window. Entering loads every object of the card skin get window
 * manager, with setSceneInited as the completion callback, and quitting discards them. showScene
 * passes the skin info to the window, immediately if the scene is entered or otherwise after
 * initialization. hideScene hides the window and then runs the caller's callback.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneCardSkinGet : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardSkinGet>
{
    protected override void _onEnterScene()
    {
        WCGGGUICardSkinGetWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUICardSkinGetWndMgr.instance.discardAllObj();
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

        WCGGGUIWndCardSkinGet.instance.hideWnd();

        if (_delegate != null)
            _delegate();
    }

    public void showScene(WCGCardSkinInfo _cardSkinInfo)
    {
        if (!isEntered)
        {
            enterScene();
            // Deferred until the manager's loads finish; the closure keeps the skin info.
            regInitDelegate(() =>
            {
                WCGGGUIWndCardSkinGet.instance.showWnd(_cardSkinInfo);
            });
        }
        else
        {
            WCGGGUIWndCardSkinGet.instance.showWnd(_cardSkinInfo);
        }
    }
}
