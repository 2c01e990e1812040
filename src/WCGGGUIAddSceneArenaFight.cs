/*
 * Addition UI scene for the arena fight window. Entering loads all arena-fight window objects and
 * marks the scene inited when done, and quitting discards them.
 */
using GarvaFen;

using System;
using UnityEngine;

public class WCGGGUIAddSceneArenaFight : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneArenaFight>
{
	public WCGGGUIAddSceneArenaFight()
	{

	}

	protected override void _onEnterScene()
	{
		WCGGGUIArenaFightWndMgr.instance.loadAllObj(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIArenaFightWndMgr.instance.discardAllObj();
	}

	protected override void _onSceneInited()
	{

	}

	/// <summary>
	/// Runs the delegate even if the scene was never entered; otherwise it runs after the
	/// arena-fight window is hidden.
	/// </summary>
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

		WCGGGUIWndArenaFight.instance.hideWnd();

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
			regInitDelegate(WCGGGUIWndArenaFight.instance.showWnd);
		}
		else
		{
			WCGGGUIWndArenaFight.instance.showWnd();
		}
	}
}
