/*
 * Manages the room-change overlay scene. Entering loads every object of the room-change window
 * manager with setSceneInited as the completion callback, and quitting discards them. showScene
 * and hideScene show or hide the room-change window.
 */
using UnityEngine;
using System;

// 自定义对战房间换人场景
public class WCGGGUIAddSceneCustomBattleRoomChange : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoomChange>
{
	// Protected Methods (基类重载)
	protected override void _onEnterScene()
	{
		WCGGGUICustomBattleRoomChangeWndMgr.instance.loadAllObj(setSceneInited);
	}
	
	protected override void _onQuitScene()
	{
		WCGGGUICustomBattleRoomChangeWndMgr.instance.discardAllObj();
	}
	
	protected override void _onSceneInited()
	{

	}

	// 隐藏场景
	public void hideScene(Action _delegate)
	{
		// When the scene was never entered there is nothing to hide, but the callback still runs,
		// so callers get it on both paths.
		if(!isEntered)
		{
			if(_delegate != null)
			{
				_delegate();
			}
			return;
		}
		
		WCGGGUIWndCustomBattleRoomChange.instance.hideWnd();
		if(_delegate != null)
		{
			_delegate();
		}
	}
	// 展示场景
	public void showScene()
	{
		if(!isEntered)
		{
			enterScene();
			regInitDelegate(()=>{
				WCGGGUIWndCustomBattleRoomChange.instance.showWnd();
			});
		}
		else
		{
			WCGGGUIWndCustomBattleRoomChange.instance.showWnd();
		}
	}
}
