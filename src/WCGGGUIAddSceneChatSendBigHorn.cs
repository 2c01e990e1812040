/*
 * Loads the big horn send window on enter and discards it on quit. showScene enters the scene if
 * needed and shows the window once initialized. hideScene passes its callback to the window's hide
 * call, and runs it directly only when the scene was never entered.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneChatSendBigHorn : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChatSendBigHorn>
{
    protected override void _onEnterScene()
    {
        WCGGUIWndChatSendBigHorn.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGUIWndChatSendBigHorn.instance.discard();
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

        WCGGUIWndChatSendBigHorn.instance.hideWnd(_delegate);
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            // showWnd is registered as the init delegate because the load may still be pending.
            regInitDelegate(WCGGUIWndChatSendBigHorn.instance.showWnd);
        }
        else
        {
            WCGGUIWndChatSendBigHorn.instance.showWnd();
        }
    }
}
