/*
 * Addition UI scene for the growth-and-achievement window and its progress and achievement
 * sub-windows. Entering loads only the main window and passes setSceneInited as its load-done
 * callback. The sub-windows are loaded when first needed by showAchieve and showGrowUp. Show
 * requests made before the scene is entered are queued with regInitDelegate after enterScene, so
 * the window appears after loading. Quitting discards all three windows.
 */
using GarvaFen;

using System;
using UnityEngine;

public class WCGGGUIAddSceneAchieveAndGrowUp : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>
{
    public WCGGGUIAddSceneAchieveAndGrowUp()
    {

    }

    protected override void _onEnterScene()
    {
        WCGGGUIWndGrowUpAndAchieve.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndGrowUpAndAchieve.instance.discard();
        WCGGGUIWndGrowUpProgress.instance.discard();
        WCGGGUIWndAchieve.instance.discard();
    }

    protected override void _onSceneInited()
    {

    }

    /// <summary>
    /// Runs the continuation even when the scene was never entered, so callers can chain on it in
    /// both cases. When the scene is entered, all three windows are hidden first and the delegate
    /// runs right after the hide calls.
    /// </summary>
    public void hideScene(Action _delegate = null)
    {
		if (!isEntered)
		{
			if (_delegate != null)
			{
				_delegate();
			}

			return;
		}

        WCGGGUIWndGrowUpAndAchieve.instance.hideWnd();
        WCGGGUIWndGrowUpProgress.instance.hideWnd();
		WCGGGUIWndAchieve.instance.hideWnd();

		if (_delegate != null)
		{
			_delegate();
		}
    }

    public void showScene()
    {
        if (isEntered == false)
        {
            enterScene();
            regInitDelegate(() => WCGGGUIWndGrowUpAndAchieve.instance.showWnd());
        }
        else
        {
            WCGGGUIWndGrowUpAndAchieve.instance.showWnd();
        }
    }

    /// <summary>
    /// Same as showScene() but opens the given top-bar tab; the lambda captures _type for the
    /// queued case.
    /// </summary>
    public void showScene(EWCGAchievementTopBarType _type)
    {
        if (isEntered == false)
        {
            enterScene();
            regInitDelegate(() => WCGGGUIWndGrowUpAndAchieve.instance.showWnd(_type));
        }
        else
        {
            WCGGGUIWndGrowUpAndAchieve.instance.showWnd(_type);
        }
    }

    /// <summary>
    /// Loads the achievement window on first use and registers showWnd as its load-done handler;
    /// later calls show it directly.
    /// </summary>
    public void showAchieve()
    {
        if (WCGGGUIWndAchieve.instance.isLoaded == false)
        {
            WCGGGUIWndAchieve.instance.load();
            WCGGGUIWndAchieve.instance.regLoadDoneDelegate(WCGGGUIWndAchieve.instance.showWnd);
        }
        else
        {
            WCGGGUIWndAchieve.instance.showWnd();
        }
    }

    public void showGrowUp()
    {
        if (WCGGGUIWndGrowUpProgress.instance.isLoaded == false)
        {
            WCGGGUIWndGrowUpProgress.instance.load();
            WCGGGUIWndGrowUpProgress.instance.regLoadDoneDelegate(WCGGGUIWndGrowUpProgress.instance.showWnd);
        }
        else
        {
            WCGGGUIWndGrowUpProgress.instance.showWnd();
        }
    }

    public void hideAchieve(Action _delegate)
    {
        WCGGGUIWndAchieve.instance.hideWnd(_delegate);
    }

    public void hideGrowUp(Action _delegate)
    {
        WCGGGUIWndGrowUpProgress.instance.hideWnd(_delegate);
    }
}
