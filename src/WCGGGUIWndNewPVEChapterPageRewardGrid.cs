/*
 * Popup list of chapter star reward tiers. It is closed by scaling it to 0 and opened by scaling
 * it to 1, and its close mask is enabled alongside. Clicking the mask closes it. Item windows are
 * created on demand in init, reused on later calls, and hidden when there are more items than
 * tiers.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndNewPVEChapterPageRewardGrid : _AWCGGGUIBasicSubWndContainer<
	WCGGGUIMonoNewPVEChapterPageRewardGridItem,WCGGGUIMonoNewPVEChapterPageRewardGrid,WCGGGUIWndNewPVEChapterPageRewardGridItem>
{
	private List<WCGGGUIWndNewPVEChapterPageRewardGridItem>		_m_lItemList;

	public WCGGGUIWndNewPVEChapterPageRewardGrid(WCGGGUIMonoNewPVEChapterPageRewardGrid _wnd) : 
		base(_wnd)
	{
	}

	protected override WCGGGUIWndNewPVEChapterPageRewardGridItem _createItemWnd(WCGGGUIMonoNewPVEChapterPageRewardGridItem _itemMono)
	{
		return new WCGGGUIWndNewPVEChapterPageRewardGridItem(_itemMono);
	}

	protected override void _onDiscard()
	{
		if (_m_lItemList != null)
		{
			for (int _i = 0; _i < _m_lItemList.Count;_i++)
			{
				if (_m_lItemList[_i] != null)
				{
					_m_lItemList[_i].discard();
				}
			}

			_m_lItemList.Clear();
			_m_lItemList = null;
		}
	}

	protected override void _onHideWnd(){
		// The close mask follows the window's visibility, so an outside click can close the grid
		// only while it is shown.
		ALUGUICommon.setGameObjDisable(wnd.closeMask);
	}

	protected override void _onReset(){}

	protected override void _onShowWnd(){
		ALUGUICommon.setGameObjEnable(wnd.closeMask);
	}

	protected override void _onWndInitDone(){
		_m_lItemList = new List<WCGGGUIWndNewPVEChapterPageRewardGridItem>();

		// The grid starts without its mask until showGrid or show turns it on.
		ALUGUICommon.setGameObjDisable(wnd.closeMask);
		ALUGUICommon.combineBtnClick(wnd.closeMask,_onClickClose);
	}

	private void _onClickClose(GameObject _btn)
	{
		hideGrid();
	}

	public void showGrid()
	{
		ALUGUICommon.setUIObjScale(wnd,1.0f);
		ALUGUICommon.setGameObjEnable(wnd.closeMask);
	}

	public void hideGrid()
	{
		ALUGUICommon.setUIObjScale(wnd,0.0f);
		ALUGUICommon.setGameObjDisable(wnd.closeMask);
	}

	public void init(List<PVEChapterStarRewardInfo> _rewardInfo)
	{
		// Calling init before _onWndInitDone has created the list does nothing.
		if (_rewardInfo == null || _m_lItemList == null)return;

		WCGGGUIWndNewPVEChapterPageRewardGridItem _gridItem = null;
		for (int _i = 0; _i < _rewardInfo.Count; _i++)
		{
			if (_i >= _m_lItemList.Count)
			{
				_gridItem = addItemWnd();
				// A null result from addItemWnd is skipped and not stored.
				if (_gridItem != null)
				{
					_gridItem.setItem(_rewardInfo[_i]);
					_gridItem.showWnd();
					_m_lItemList.Add(_gridItem);
				}
			}
			else
			{
				_gridItem = _m_lItemList[_i];
				_gridItem.setItem(_rewardInfo[_i]);
				_gridItem.showWnd();
			}
		}

		// Example: with 4 items and 2 tiers, items 2 and 3 are hidden.
		for (int _i = _rewardInfo.Count; _i < _m_lItemList.Count; _i++)
		{
			if (_m_lItemList[_i] == null)continue;
			_m_lItemList[_i].hideWnd();
		}
	}
}
