/*
 * Loads the chat session switch window on enter and discards it on quit. showScene enters the
 * scene if needed and shows the window after initialization. hideScene passes its callback into
 * the window's hide call, so when the callback runs is up to the window; if the scene was never
 * entered, the callback runs at once.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneChatChangeSession : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChatChangeSession>
{
    protected override void _onEnterScene()
    {
        WCGGUIWndChatChangeSession.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGUIWndChatChangeSession.instance.discard();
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

        // Unlike scenes that call the callback after hideWnd, this one hands it to the window.
        WCGGUIWndChatChangeSession.instance.hideWnd(_delegate);
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(WCGGUIWndChatChangeSession.instance.showWnd);
        }
        else
        {
            WCGGUIWndChatChangeSession.instance.showWnd();
        }
    }
}
