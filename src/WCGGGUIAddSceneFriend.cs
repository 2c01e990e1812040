/*
 * Overlay scene for the friend list and the add-friend window. Entering loads only the friend
 * window, with setSceneInited as the callback; the add-friend window is loaded on the first
 * showAddFriend. Quitting discards every object of the friend window manager. hideScene hides both
 * windows before running the caller's callback.
 */
using System;
using UnityEngine;

public partial class WCGGGUIAddSceneFriend : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneFriend>
{
    // Self Properties & Methods (本类属性和方法)
    public void hideScene(Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }

        WCGGGUIWndFriend.instance.hideWnd();
        WCGGGUIWndAddFriend.instance.hideWnd();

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
            regInitDelegate(_showFriend);
        }
        else
        {
            _showFriend();
        }
    }

    private void _showFriend()
    {
        // Scrolling is turned off before showWnd and turned back on in its callback, which then
        // moves the friend grid to the top. If the window is not loaded yet, the same steps run
        // from its load callback.
        if (WCGGGUIWndFriend.instance.isLoaded)
        {
            WCGGGUIWndFriend.instance.enableScrollRect(false);
            WCGGGUIWndFriend.instance.showWnd(()=>
            {
                WCGGGUIWndFriend.instance.enableScrollRect(true);
                WCGGGUIWndFriend.instance.friendGridmoveTop();
            });
        }
        else
        {
            WCGGGUIWndFriend.instance.load(()=>
            {
                WCGGGUIWndFriend.instance.enableScrollRect(false);
                WCGGGUIWndFriend.instance.showWnd(()=>
                {
                    WCGGGUIWndFriend.instance.enableScrollRect(true);
                    WCGGGUIWndFriend.instance.friendGridmoveTop();
                });
            });
        }
    }
    // 展示添加好友界面
    public void showAddFriend()
    {
        if (WCGGGUIWndAddFriend.instance.isLoaded)
        {
            WCGGGUIWndAddFriend.instance.showWnd();
        }
        else
        {
            // If the window is not loaded yet, it is loaded and then shown from the load callback.
            WCGGGUIWndAddFriend.instance.load(WCGGGUIWndAddFriend.instance.showWnd);
        }
    }
    
    // 隐藏添加好友界面
    public void hideAddFriend()
    {
        WCGGGUIWndAddFriend.instance.hideWnd();
    }
}

// EOF

public partial class WCGGGUIAddSceneFriend
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        WCGGGUIWndFriend.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        // Discards through the friend window manager rather than only the friend window that
        // _onEnterScene loaded.
        WCGGGUIFriendWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {
    }
}
