/*
 * Overlay scene for the gift purchase window. Entering loads all objects of the gift-activity
 * window manager with setSceneInited as the callback, quitting discards them, and the init step
 * does nothing. showScene shows the window at once when entered, or from an init delegate
 * otherwise. hideScene hides the window and then runs the caller's callback.
 */
using System;
using UnityEngine;

// ====================================
// Class  :	 	WCGGGUIAddSceneGiftActivity 
// Brief  :		礼包类活动场景,展示购买界面
// ====================================
public class WCGGGUIAddSceneGiftActivity : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGiftActivity>
{
	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		WCGGGUIGiftActivityWndMgr.instance.loadAllObj(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIGiftActivityWndMgr.instance.discardAllObj();
	}

	protected override void _onSceneInited()
	{

	}

	// Public Methods (公共方法)
	// 隐藏场景
    public void hideScene(Action _delegate)
    {
        // When the scene is not entered, hiding is skipped but the callback still runs.
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }
        
        WCGGGUIWndGiftActivityWnd.instance.hideWnd();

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
            regInitDelegate(()=>{WCGGGUIWndGiftActivityWnd.instance.showWnd();});
        }
        else
        {
            WCGGGUIWndGiftActivityWnd.instance.showWnd();
        }
    }
}
