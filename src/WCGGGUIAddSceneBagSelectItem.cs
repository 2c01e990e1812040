/*
 * Addition scene for the bag item-selection window. Entering loads the window and passes
 * setSceneInited as its load callback, and quitting discards the window.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WCGGGUIAddSceneBagSelectItem : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBagSelectItem>
{

	protected override void _onEnterScene()
	{
		WCGGGUIWndBagSelectItem.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		WCGGGUIWndBagSelectItem.instance.discard();
	}

	protected override void _onSceneInited()
	{

	}

	/// <summary>
	/// The callback runs in both branches, and only an entered scene hides the window first, so
	/// callers can chain on hideScene either way.
	/// </summary>
	public void hideScene(Action _delegate = null)
	{
		if (isEntered == true)
		{
			WCGGGUIWndBagSelectItem.instance.hideWnd();
			if (_delegate != null)
			{
				_delegate();
			}
		}
		else
		{
			if (_delegate != null)
			{
				_delegate();
			}
		}
	}

	public void showScene(List<LANRARIAGoodsPriceInfoObj> _uniformIdToNumList, int _needSelectNum, Action<List<int>> _acConfirm, Action _acCancel, bool _allowClickClose, Action _quitAC)
	{
		// A scene that is not yet entered is entered first, and showWnd is deferred into the init
		// delegate so it waits for loading. An entered scene shows at once with the new item list
		// and callbacks.
		if (isEntered == false)
		{
			enterScene();
			regInitDelegate(() =>
			{
				WCGGGUIWndBagSelectItem.instance.showWnd(_uniformIdToNumList, _needSelectNum, _acConfirm, _acCancel, _allowClickClose, _quitAC);
			});
		}
		else
		{
			WCGGGUIWndBagSelectItem.instance.showWnd(_uniformIdToNumList, _needSelectNum, _acConfirm, _acCancel, _allowClickClose, _quitAC);
		}
	}
}
