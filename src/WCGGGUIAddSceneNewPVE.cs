/*
 * Shows the new PVE window. Entering loads it and marks the scene inited; quitting discards it.
 * showScene enters if needed and defers showWnd until init, or shows at once. hideScene hides the
 * window only when the scene is entered, but runs its callback in both cases.
 */
using System;

public class WCGGGUIAddSceneNewPVE : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVE>
{
	//------------------------------------------------------------------------------------------------------------------------
    protected override void _onEnterScene()
    {
        WCGGGUIWndNewPVE.instance.load(setSceneInited);
    }

    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onQuitScene()
    {
        WCGGGUIWndNewPVE.instance.discard();
    }

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
	}

	#region Fuctions
	//------------------------------------------------------------------------------------------------------------------------
	public void hideScene(Action _delegate)
	{
		// The callback runs even when the scene is not entered, so callers can chain on it.
		if (!isEntered)
		{
			if (null != _delegate)
			{
				_delegate();
			}
			return ;
		}
		
        WCGGGUIWndNewPVE.instance.hideWnd();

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
			// showWnd is passed as the init callback, so the window is shown only after it has
			// loaded.
			regInitDelegate(WCGGGUIWndNewPVE.instance.showWnd);
		}
		else
		{
            WCGGGUIWndNewPVE.instance.showWnd();
		}
	}
    #endregion
}
