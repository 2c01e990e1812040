/*
 * Shows the new PVE chapter window. Entering loads it and marks the scene inited; quitting
 * discards it. showScene enters if needed and then calls itself again at init. Once entered, it
 * calls the window's init and then showWnd. hideScene hides the window only when the scene is
 * entered, but runs its callback in both cases.
 */
using System;

public class WCGGGUIAddSceneNewPVEChapter : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVEChapter>
{
    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onEnterScene()
    {
        WCGGGUIWndNewPVEChapter.instance.load(setSceneInited);
    }

    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onQuitScene()
    {
        WCGGGUIWndNewPVEChapter.instance.discard();
    }

	//------------------------------------------------------------------------------------------------------------------------
	protected override void _onSceneInited()
	{
	}

	#region Fuctions
	//------------------------------------------------------------------------------------------------------------------------
	public void hideScene(Action _delegate)
	{
		// The callback runs even when there is nothing to hide.
		if (!isEntered)
		{
			if (null != _delegate)
			{
				_delegate();
			}
			return ;
		}
		
		WCGGGUIWndNewPVEChapter.instance.hideWnd();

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
			// The deferred call to showScene runs after init, when isEntered holds. It then takes
			// the else branch, so both paths share the same init and show sequence.
			regInitDelegate(delegate()
            {
                showScene();
            });
		}
		else
		{
            // init runs before showWnd on every show, including repeat shows while the scene is
            // entered.
            WCGGGUIWndNewPVEChapter.instance.init();
            WCGGGUIWndNewPVEChapter.instance.showWnd();
		}
	}
    #endregion
}
