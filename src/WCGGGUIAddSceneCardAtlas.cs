/*
 * Runs the card atlas add-on scene. Entering starts loading the atlas window, and setSceneInited
 * is its completion callback; quitting discards every object held by the card atlas window
 * manager. showScene and hideScene toggle the atlas window, and showScene enters the scene first
 * when needed. showCardUpComplete loads a separate completion window on first use, then shows it
 * with the given card.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneCardAtlas : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardAtlas>
{
    protected override void _onEnterScene()
    {
        // Because setSceneInited is the load callback, initialization-time work waits until the
        // atlas window has finished loading.
        WCGGGUIWndCardAtlas.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUICardAtlasWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {
    }

    public void hideScene(System.Action _delegate)
    {
        // If the scene was never entered there is nothing to hide, but the callback still runs so
        // the caller can continue.
        if (!isEntered)
        {
            if (_delegate != null)
                _delegate();

            return;
        }

        WCGGGUIWndCardAtlas.instance.hideWnd();

        if (_delegate != null)
            _delegate();
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            // This is deferred because the atlas load started by enterScene may still be pending.
            regInitDelegate(() => { WCGGGUIWndCardAtlas.instance.showWnd(); });
        }
        else
        {
            WCGGGUIWndCardAtlas.instance.showWnd();
        }
    }

    public void showCardUpComplete(WCGCardInfo _cardInfo)
    {
        // The window loads only on first use; after that it is shown directly. The closure keeps
        // the card for the deferred show.
        if (WCGGGUIWndCardCardUpComplete.instance.isLoaded)
        {
            WCGGGUIWndCardCardUpComplete.instance.showWnd(_cardInfo);
        }
        else
        {
            WCGGGUIWndCardCardUpComplete.instance.load(() =>
            {
                WCGGGUIWndCardCardUpComplete.instance.showWnd(_cardInfo);
            });
        }
    }

    public void hideCardUpComplete()
    {
        WCGGGUIWndCardCardUpComplete.instance.hideWnd();
    }
}
