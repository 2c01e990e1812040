//------------------------------------------------------------------------------
//	此代码标记为自动生成，重新生成此代码将丢失对此文件的手动更改。
//	生成时间 : 2015/2/11 17:40:56
//------------------------------------------------------------------------------

using System;
using System.Collections.Generic;
using UnityEngine;


#region NewPVEChapterPageLevel
/// <summary>
/// Container of level item windows for one chapter. It reuses item windows across chapters and
/// tracks a single selected item. Clicks are routed to the chapter window's details view and to the
/// scene location manager.
/// </summary>
public class WCGGGUIWndNewPVEChapterPageGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoNewPVEChapterPageLevel, WCGGGUIMonoNewPVEChapterPageGrid, WCGGGUIWndNewPVEChapterPageLevel>
{
	#region field define
	private WCGGGUIWndNewPVEChapterPageLevel			_m_wCurSelectLevel;
	/// <summary>
	/// Created in _onWndInitDone and only grown by _setLevels. Items beyond the current chapter's
	/// level count are hidden, not removed, until discard.
	/// </summary>
	private List<WCGGGUIWndNewPVEChapterPageLevel >		_m_lLevelItemList;

	#endregion

	#region construction
	public WCGGGUIWndNewPVEChapterPageGrid(WCGGGUIMonoNewPVEChapterPageGrid _containerMono) : base( _containerMono ) {

	}
	#endregion
	
	#region override
	
	/// <summary>
	/// 销毁
	/// </summary>
	protected override void _onDiscard () {
		if (_m_lLevelItemList != null)
		{
			for (int _i = 0;_i < _m_lLevelItemList.Count;_i++ )
			{
				if (_m_lLevelItemList[_i] == null)continue;
				_m_lLevelItemList[_i].discard();
			}
			_m_lLevelItemList.Clear();
			_m_lLevelItemList = null;
		}

		_m_wCurSelectLevel = null;
	}
	
	/// <summary>
	/// 隐藏子wnd
	/// </summary>
	protected override void _onHideWnd () {	

	}
	
	/// <summary>
	/// 重置
	/// </summary>
	protected override void _onReset () {	
		
	}

	/// <summary>
	/// 显示子wnd
	/// </summary>
	protected override void _onShowWnd () {	

	}

	/// <summary>
	/// Wnd的初始化                                                                   
	/// </summary>
	protected override void _onWndInitDone () {

		if (wnd == null) return;

		// _setLevels indexes this list with no null check, so init must only be called after this
		// has run.
		_m_lLevelItemList = new List<WCGGGUIWndNewPVEChapterPageLevel>();
	}

	protected override WCGGGUIWndNewPVEChapterPageLevel _createItemWnd(WCGGGUIMonoNewPVEChapterPageLevel _itemMono)
	{
		return new WCGGGUIWndNewPVEChapterPageLevel(_itemMono);
	}
	#endregion


	#region actions
	public void updateLevelState(System.Int64 _levelId)
	{
		if (_m_lLevelItemList == null)return;
		
		WCGGGUIWndNewPVEChapterPageLevel _levelItem = null;
		// Stops at the first item whose level id matches, so only that one item is refreshed.
		for (int _j = 0;_j < _m_lLevelItemList.Count;_j++ )
		{
			_levelItem = _m_lLevelItemList[_j];
			
			if(_levelItem == null || _levelItem.levelInfo == null)
				continue;
			
			if (_levelItem.levelInfo.levelId == _levelId )
			{
				_levelItem.refresh();
				return;
			}
		}
	}
	#endregion


	#region action delegate
	private void _onClickLevel(WCGGGUIWndNewPVEChapterPageLevel _levelWnd)
	{
		if (_levelWnd == null)
		{
			return;
		}
		
		// Clicking the already selected item skips the toggle swap, but it still shows the details
		// and notifies the location manager below.
		if(_m_wCurSelectLevel != _levelWnd)
		{
			if(_m_wCurSelectLevel != null)
			{
				_m_wCurSelectLevel.setToggleState(false);
			}
			
			_m_wCurSelectLevel = _levelWnd;
			_m_wCurSelectLevel.setToggleState(true);
		}
		
		WCGGGUIWndNewPVEChapter.instance.showLevelDetails(_levelWnd.levelInfo);

		WCGSingleton<PveAddSceneLocationMgr>.instance.onClickLevel(_levelWnd.levelInfo);
	}
	#endregion
	


	#region ContainerAction

	public void init(WCGPVEChapterInfo _chapterInfo)
	{
		if (_chapterInfo == null)return;

		// The same item windows are rebound for the new chapter, so the old highlight is cleared
		// first.
		if(_m_wCurSelectLevel != null)
		{
			_m_wCurSelectLevel.setToggleState(false);
			_m_wCurSelectLevel = null;
		}

		_setLevels(_chapterInfo);
	}


	private void _setLevels(WCGPVEChapterInfo _chapterInfo)
	{
		if (_chapterInfo == null || _chapterInfo.levelInfoList == null)return;

		List<WCGPVELevelInfo> _list = _chapterInfo.levelInfoList;
		WCGGGUIWndNewPVEChapterPageLevel _levelItem = null;
		
		// Example: with 5 existing items and a chapter of 3 levels, items 0 to 2 are rebound and
		// shown, and the loop below hides items 3 and 4. With 7 levels, the 5 existing items are
		// reused and 2 are added through addItemWnd.
		for (int _i = 0;_i < _list.Count;_i++)
		{
			if ( _i >= _m_lLevelItemList.Count)
			{
				_levelItem = addItemWnd();
				_m_lLevelItemList.Add(_levelItem);
			}
			else
			{
				_levelItem = _m_lLevelItemList[_i];
			}

			if (_levelItem != null)
			{
				_levelItem.init(_list[_i]);
				// Plain assignment rather than += keeps one handler on reused items.
				_levelItem.clickDelegate = _onClickLevel;
				_levelItem.showWnd();
			}
		}

		for (int _j = _list.Count;_j < _m_lLevelItemList.Count ; _j++)
		{
			if (_m_lLevelItemList[_j] == null)continue;
			_m_lLevelItemList[_j].hideWnd();
		}
	}

	public WCGGGUIWndNewPVEChapterPageLevel getLevelWnd(System.Int64 _levelId)
	{
		if (_m_lLevelItemList == null)
			return null;

		WCGGGUIWndNewPVEChapterPageLevel _levelItem = null;
		for (int _j = 0;_j < _m_lLevelItemList.Count;_j++ )
		{
			_levelItem = _m_lLevelItemList[_j];

			if (_levelItem == null)
				continue;

			if (_levelItem.levelInfo != null && _levelItem.levelInfo.levelId == _levelId )
			{
				return _levelItem;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Goes through _onClickLevel so that selecting from code has the same effects as a user click.
	/// It does nothing when no item holds that level id.
	/// </summary>
	public void setSelectLevel(WCGPVELevelInfo _level)
	{
		if (_level == null)return;

		WCGGGUIWndNewPVEChapterPageLevel _chapterWnd = getLevelWnd(_level.levelId);
		if (_chapterWnd != null)
		{
			_onClickLevel(_chapterWnd);
		}
	}
	#endregion

}
#endregion
