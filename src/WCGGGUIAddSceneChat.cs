/*
 * Runs the chat scene. Entering loads the chat window with setSceneInited as its callback, and
 * quitting discards every object of the chat window manager. showScene and hideScene toggle the
 * chat window, and hideScene also hides the player info window. showPlyaerInfo loads the player
 * window on first use, then shows it and fills it from the received other-user message.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneChat : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChat>
{
    protected override void _onEnterScene()
    {
        WCGGUIWndChat.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIChatWndMgr.instance.discardAllObj();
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

        WCGGUIWndChat.instance.hideWnd();
        WCGGUIWndChatPlayer.instance.hideWnd();

        if (_delegate != null)
            _delegate();
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(() => { WCGGUIWndChat.instance.showWnd(); });
        }
        else
        {
            WCGGUIWndChat.instance.showWnd();
        }
    }

    public void showPlyaerInfo(ZALSALIO.p026_ChatOp.ZALSALIO_026_001_RetOtherUser _msg)
    {
        if (WCGGUIWndChatPlayer.instance.isLoaded)
        {
            // In both branches the window is shown first, then filled by setChatPlayer with the
            // message.
            WCGGUIWndChatPlayer.instance.showWnd();
            WCGGUIWndChatPlayer.instance.setChatPlayer(_msg);
        }
        else
        {
            WCGGUIWndChatPlayer.instance.load(() =>
            {
                WCGGUIWndChatPlayer.instance.showWnd();
                WCGGUIWndChatPlayer.instance.setChatPlayer(_msg);
            });
        }
    }

    public void hidePlayerInfo()
    {
        // The window is hidden only while it reports being shown.
        if (WCGGUIWndChatPlayer.instance.isShow)
            WCGGUIWndChatPlayer.instance.hideWnd();
    }
}
