/*
 * Addition UI scene for the activity windows. Entering loads all objects of the activity window
 * manager and marks the scene inited when done, and quitting discards them. showScene shows the
 * activity window directly, or queues it until loading ends.
 */
using GarvaFen;

using System;
using UnityEngine;

public class WCGGGUIAddSceneActivity : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActivity>
{
	public WCGGGUIAddSceneActivity()
	{

	}

	protected override void _onEnterScene()
	{
		WCGGGUIActivityWndMgr.instance.loadAllObj(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIActivityWndMgr.instance.discardAllObj();
	}

	protected override void _onSceneInited()
	{

	}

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

		WCGGGUIWndActivityWnd.instance.hideWnd();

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
			regInitDelegate(() => WCGGGUIWndActivityWnd.instance.showWnd());
		}
		else
		{
			WCGGGUIWndActivityWnd.instance.showWnd();
		}
	}
}
