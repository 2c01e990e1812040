/*
 * Overlay scene for the arena window. Entering loads all objects of its window manager with
 * setSceneInited as the callback, and quitting discards them. showScene and hideScene show or hide
 * the arena window.
 */
using System;
using UnityEngine;

public partial class WCGGGUIAddSceneEquitableArena : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEquitableArena>
{
    // Self Properties & Methods (本类属性和方法)

	// 隐藏场景
	public void hideScene(Action _delegate)
	{
		// The callback still runs when the scene was never entered, so callers get it on both
		// paths.
		if(!isEntered)
		{
			if(_delegate != null)
			{
				_delegate();
			}
			return;
		}
		WCGGGUIWndEquitableArena.instance.hideWnd();

		if(_delegate != null)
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
            regInitDelegate(WCGGGUIWndEquitableArena.instance.showWnd);
        }
        else
        {
            WCGGGUIWndEquitableArena.instance.showWnd();
        }
    }
}

// EOF

public partial class WCGGGUIAddSceneEquitableArena
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        WCGGGUIEquitableArenaWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIEquitableArenaWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {

    }
}
