/*
 * Overlay scene for the mail window. Entering loads all objects of the mail window manager with
 * setSceneInited as the callback, and quitting discards them. showScene shows the window at once
 * when entered, and otherwise registers its showWnd as the init delegate. hideScene hides the
 * window and then runs the caller's callback.
 */
using System;
using UnityEngine;

public partial class WCGGGUIAddSceneEmail : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmail>
{
    // Self Properties & Methods (本类属性和方法)
    // 隐藏场景
    public void hideScene(Action _delegate)
    {
        // When the scene is not entered, nothing is hidden and only the callback runs.
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }

        WCGGGUIWndEmail.instance.hideWnd();

        if (_delegate != null)
        {
            _delegate();
        }
    }

    // 展示场景
    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(WCGGGUIWndEmail.instance.showWnd);
        }
        else
        {
            WCGGGUIWndEmail.instance.showWnd();
        }
    }
}

// EOF

public partial class WCGGGUIAddSceneEmail
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        WCGGGUIEmailWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIEmailWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {

    }
}
