/*
 * Loads the small horn send window on enter and discards it on quit. showScene enters the scene if
 * needed and shows the window once initialized. hideScene passes its callback to the window's hide
 * call, and runs it directly only when the scene was never entered.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneChatSendSmallHorn : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChatSendSmallHorn>
{
    protected override void _onEnterScene()
    {
        WCGGUIWndChatSendSmallHorn.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGUIWndChatSendSmallHorn.instance.discard();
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

        // When the callback runs is decided by the window's hide call, not by this scene.
        WCGGUIWndChatSendSmallHorn.instance.hideWnd(_delegate);
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(WCGGUIWndChatSendSmallHorn.instance.showWnd);
        }
        else
        {
            WCGGUIWndChatSendSmallHorn.instance.showWnd();
        }
    }
}
