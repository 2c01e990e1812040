/*
 * Queues box-item gain messages and shows them one at a time. CheckShowScene appends each message
 * and, if nothing is showing, starts CheckNext, which takes the oldest message and hands it to the
 * GUI queue as a node. The showing flag stays set until CheckNext finds the list empty. So
 * CheckNext has to be called again after each popup, or later messages only pile up. Once the list
 * is empty it clears the flag and refreshes the condition prefabs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using Common;
using Object = UnityEngine.Object;

/*==============================[召唤宝箱打开管理类]===============================*/
public class SummonOpenMgr : WCGSingleton<SummonOpenMgr>
{
	private List<ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList>			_m_msgInfoList		= null;		// 待打开显示的宝盒信息
	private bool																	_m_bIsShowing 		= false;	// 是否在显示中

	private int																		_m_iSerializeId		= 0;						// 表演动画的序列, 方便管理

	public SummonOpenMgr()
	{
		_m_iSerializeId = 0;
	}

	public int GetSerializeId()
	{
		// Post-increment, so the first call returns 0, the next 1, and so on.
		return _m_iSerializeId++;
	}
	///<summary>
	/// 展示弹出界面
	///</summary>
	public void CheckShowScene(ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList _msg)
	{
		if (_m_msgInfoList == null)
		{
			_m_msgInfoList = new List<ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList>();
		}

		_m_msgInfoList.Add(_msg);

		// Only a message that arrives while idle starts the chain; later messages wait in the list
		// for CheckNext.
		if (_m_bIsShowing)						// 正在显示界面
		{
			return ;
		}
		else
		{
			_m_bIsShowing = true;
		}

		CheckNext();
	}

	///<summary>
	/// 切换下一个显示弹出框
	///</summary>
	public void CheckNext()
	{
		if (_m_msgInfoList != null && _m_msgInfoList.Count > 0)
		{
			_m_bIsShowing = true;
			ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList temp = _m_msgInfoList[0];
			_m_msgInfoList.RemoveAt(0);

			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueSummonOpenNode(temp));
		}
		else
		{
			_m_bIsShowing = false;
			WCGSingleton<WCGGSubPrefabActionMgr>.instance.refreshAllConditionPrefab();
		}
	}
}
/*==============================[召唤宝箱打开管理类]===============================*/
