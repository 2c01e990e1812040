/*
 * Shows the horse race lamp window as an addition scene. Entering loads all lamp objects through
 * their window manager and marks the scene inited when that finishes. showScene enters if needed
 * and defers showWnd until init; otherwise it shows at once. hideScene hides the window only when
 * the scene is entered, but runs its callback in both cases. Quitting discards all the lamp
 * objects.
 */
using System;

public class WCGGGUIAddSceneHorseRaceLamp : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneHorseRaceLamp>
{
	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onEnterScene()
	{
		WCGGGUIHorseRaceLampWndMgr.instance.loadAllObj(setSceneInited);
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onQuitScene()
	{
		WCGGGUIHorseRaceLampWndMgr.instance.discardAllObj();
	}

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
	}

	#region Fuctions
	//------------------------------------------------------------------------------------------------------------------------
	public void hideScene(Action _delegate)
	{
		// The callback runs even when there is nothing to hide, so callers can chain actions.
		if (!isEntered)
		{
			if (null != _delegate)
			{
				_delegate();
			}
			return ;
		}

		WCGGGUIWndHorseRaceLamp.instance.hideWnd();

		if (null != _delegate)
		{
			_delegate();
		}
	}

	//------------------------------------------------------------------------------------------------------------------------
	public void showScene()
	{
		if (!isEntered)
		{
			enterScene();
			// showWnd is passed as the init callback. The window is therefore shown only after
			// loading completes.
			regInitDelegate(WCGGGUIWndHorseRaceLamp.instance.showWnd);
		}
		else
		{
			WCGGGUIWndHorseRaceLamp.instance.showWnd();
		}
	}
    #endregion
}
