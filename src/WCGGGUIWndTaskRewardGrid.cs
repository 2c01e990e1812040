/*
 * Lays out a task's reward items by reusing row windows. _onWndInitDone creates the tracking list.
 * setItemList then fills rows in order, creates more through addItemWnd when the data outnumbers
 * them, and hides the rows left over. Every shown row gets the same received-mark setting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 
/// 任务奖励物品列表
/// 
/// Time: 2014-03-25 12:23
/// 
/// </summary>
public class WCGGGUIWndTaskRewardGrid : _AWCGGGUIBasicSubPrefabWndContainer<WCGGGUIMonoTaskRewardItem, WCGGGUIMonoTaskRewardGrid, WCGGGUIWndTaskRewardItem>
{
	// =========================================================================================================
	// _AWCGGGUIBasicSubPrefabWndContainer 方法
	// =========================================================================================================
	public List<WCGGGUIWndTaskRewardItem> _m_lItemGroupList;

	public WCGGGUIWndTaskRewardGrid(WCGGGUIMonoTaskRewardGrid _containerMono) : base(_containerMono)
	{

	}

	protected override WCGGGUIWndTaskRewardItem _createItemWnd(WCGGGUIMonoTaskRewardItem _itemMono)
	{
		return new WCGGGUIWndTaskRewardItem(_itemMono);
	}

	// =========================================================================================================
	// _AWCGGGUIBasicWnd 方法
	// =========================================================================================================
	protected override void _onShowWnd()
	{

	}

	protected override void _onHideWnd()
	{

	}

	protected override void _onReset()
	{
		// Only forgets the tracked rows, so the next setItemList starts from zero and creates rows
		// through addItemWnd.
		if (_m_lItemGroupList != null)
		{
			_m_lItemGroupList.Clear();
		}
	}

	protected override void _onDiscard()
	{
		if (_m_lItemGroupList != null)
		{
			_m_lItemGroupList.Clear();
		}
		_m_lItemGroupList = null;
	}

	protected override void _onWndInitDone()
	{
		if (wnd == null)
		{
			return;
		}

		// setItemList needs this list, so it must be called only after init has run on a present
		// mono window.
		_m_lItemGroupList = new List<WCGGGUIWndTaskRewardItem>();
	}

	// =========================================================================================================
	// 对外方法
	// =========================================================================================================

	/// <summary>
	/// 
	/// 设置物品显示列表
	/// 
	/// </summary>
	/// <param name="_itemDataList"></param>
	public void setItemList(bool _showReceivedMark, params ItemShowData[] _itemDataList)
	{
		// Example: three existing rows and data [a, null, b] fill rows 0 and 1 with a and b, and
		// row 2 is hidden.
		if (_itemDataList == null)
		{
			return;
		}

		ItemShowData _itemData = null;
		WCGGGUIWndTaskRewardItem _rewardItem = null;
		int _showCount = 0;
		// Rows are reused in the order shown. A null entry takes no row and does not count toward
		// the rows shown.
		for (int i = 0; i < _itemDataList.Length; i++)
		{
			_itemData = _itemDataList[i];
			if (_itemData == null)
			{
				continue;
			}

			if (_showCount >= _m_lItemGroupList.Count)
			{
				_rewardItem = this.addItemWnd();

				if (_rewardItem == null)
				{
					// Creation failed: this data is skipped.
					continue;
				}

				_m_lItemGroupList.Add(_rewardItem);
			}
			else
			{
				_rewardItem = _m_lItemGroupList[_showCount];
			}

			_rewardItem.showWnd();
			_rewardItem.setTaskRewardItem(_itemData);
			_rewardItem.showReceivedMark(_showReceivedMark);
			_showCount++;
		}

		// Rows beyond those filled stay tracked but hidden, ready for a longer list later.
		for (int i = _showCount; i < _m_lItemGroupList.Count; i++)
		{
			_m_lItemGroupList[i].hideWnd();
		}
	}
}
