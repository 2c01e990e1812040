/*
 * Keeps queued message items and shows one at a time. showMes adds an item to the end of the list
 * and tries to show it. _m_bIsShowing blocks others until the shown item's window calls
 * setMesShowDone and then tryPopAndShowNotice. The showOneBtnMes and showTwoBtnMes helpers bypass
 * this list and put nodes into WCGGUIQueueMgr instead. reset empties the list and discards the
 * item being shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGPMesMgr
{
	// ----------------------------------------------------
	// 私有变量
	// ----------------------------------------------------
	LinkedList<_IWCGMesItem> _m_lMesItemList;
	/// <summary>
	/// Set when an item is popped and shown. Only setMesShowDone and reset clear it.
	/// </summary>
	bool _m_bIsShowing;
	_IWCGMesItem _m_NowShowMesItem;
	
	// ----------------------------------------------------
	// 私有接口
	// ----------------------------------------------------
	
	
	// ----------------------------------------------------
	// 公有函数
	// ----------------------------------------------------
	// 单例化
	protected WCGPMesMgr()
	{
		_m_lMesItemList = new LinkedList<_IWCGMesItem>();
		_m_bIsShowing = false;
		_m_NowShowMesItem = null;
	}
	private static WCGPMesMgr _g_instance = new WCGPMesMgr();
	public static WCGPMesMgr instance
	{
		get{
			if(_g_instance == null) _g_instance = new WCGPMesMgr();
			return _g_instance;
		}
	}
	
	// ----------------------------------------------------
	public void showMes(_IWCGMesItem _mesItem)
	{
		_m_lMesItemList.AddLast(_mesItem);
		
		// Example: showMes(A) while idle shows A. Then showMes(B) only queues B. When A is
		// confirmed, its window calls setMesShowDone and tryPopAndShowNotice, and B is shown.
		tryPopAndShowNotice();
	}
	
	// ----------------------------------------------------
	public void showOneBtnMes(string _mes, string _btnTxt, System.Action _clickDelegate = null)
	{
		// This takes a different route from showMes: the node goes to WCGGUIQueueMgr and is not
		// added to _m_lMesItemList.
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_OneBtnNode(_mes, _btnTxt, _clickDelegate));
	}
	public void showTwoBtnMes(string _mes, string _leftBtnTxt, System.Action _clickLeftBtnDelegate, string _rightBtnTxt, System.Action _clickRightBtnDelegate = null)
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_TwoBtnNode(_mes, _leftBtnTxt, _clickLeftBtnDelegate, _rightBtnTxt, _clickRightBtnDelegate));
	}

	public void showTwoBtnMes(string _mes, string _leftBtnTxt, System.Action _clickLeftBtnDelegate, string _rightBtnTxt, System.Action _clickRightBtnDelegate, System.Action _cancelDelegate)
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_TwoBtnNode(_mes, _leftBtnTxt, _clickLeftBtnDelegate, _rightBtnTxt, _clickRightBtnDelegate, _cancelDelegate));
	}
	// ----------------------------------------------------
	public void setMesShowDone()
	{
		_m_bIsShowing = false;
		_m_NowShowMesItem = null;
	}
	
	// ----------------------------------------------------
	public void tryPopAndShowNotice()
	{
		// While an item is showing, new items only wait in the list.
		if(_m_bIsShowing)
		{
			return;
		}
		
		_m_NowShowMesItem = null;
		while(_m_lMesItemList.Count > 0)
		{
			_m_NowShowMesItem = _m_lMesItemList.First.Value;
			// Null entries are removed and skipped, so a null in the list never stops the queue.
			if(null == _m_NowShowMesItem)
			{
				_m_lMesItemList.RemoveFirst();
				continue;
			}
			
			_m_lMesItemList.RemoveFirst();
			// The flag is set before showMes. If showMes leads back into this method, it returns
			// at once instead of showing a second item.
			_m_bIsShowing = true;
			_m_NowShowMesItem.showMes();
			break;
		}
	}
	// ----------------------------------------------------
	public void reset()
	{
		// Clearing the list first means the discarded item's window has nothing left to show next.
		_m_bIsShowing = false;
		if(_m_lMesItemList != null)
		{
			_m_lMesItemList.Clear();
		}
		
		if(_m_NowShowMesItem != null)
		{
			_m_NowShowMesItem.discard();
		}
	}
}
