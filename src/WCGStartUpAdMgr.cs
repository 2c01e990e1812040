/*
 * Shows startup popup ads one after another from the configured rows, then runs the waiting
 * completion callbacks. init builds one info per row. refreshAllAD adds a callback and, if no ad
 * is up, calls showNextAD, which queues the first ad whose condition holds and that has not been
 * shown yet. showNextAD must be called again after each ad, and when none remain, or on forceStop,
 * the callbacks run once and are cleared. reset clears the infos, the callbacks and the current
 * node.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGStartUpAdInfo
{
	private bool						_m_bIsCanRollBackQuit;				// 弹窗出来后能否回退
	private bool						_m_bIsDoLastNodeEnter;				// 是否执行上一个节点的出场动作
	private bool						_m_bIsNeedAutoRemove;				// 弹窗出来后自动隐藏
	
	private string						_m_sMonoAssetPath;					// 弹窗序列化到硬盘上的mono类路径
	private string						_m_sMonoObjName;					// 弹窗序列化到硬盘上的mono对象名
	private WCGTutorialConditionGroupObj	_m_cAdCondition;					// 弹窗开启的条件

	private bool						_m_bIsShow;							// 是否已经显示过一次

	public WCGStartUpAdInfo(WCGStartUpAdRefObj _adRef)
	{
		// A null row leaves the defaults: false flags, null paths and a null condition.
		if(_adRef == null)
		{
			return ;
		}
		
		
		_m_bIsCanRollBackQuit = _adRef.is_can_roll_back_quit;					// 是否开启'退出'快捷键
		_m_bIsDoLastNodeEnter = _adRef.is_do_last_node_enter;					// 是否执行上一个节点的出场效果
		_m_bIsNeedAutoRemove = _adRef.is_need_auto_remove;						// 是否开启'自动移除'

		_m_sMonoAssetPath =_adRef.mono_asset_path;							// 弹窗mono类路径
		_m_sMonoObjName = _adRef.mono_obj_name;							// 弹窗mono对象名

		_m_cAdCondition = _adRef.ad_condition; 							// 该广告的条件
		
		_m_bIsShow = false;// 初始置否
	}

	// 是否可以后退
	public bool CanRollBackQuit
	{
		get
		{
			return _m_bIsCanRollBackQuit;
		}
	}

	// 是否执行上一个节点的出场效果
	public bool DoLastNodeEnter
	{
		get
		{
			return _m_bIsDoLastNodeEnter;
		}
	}

	// 是否自动移除
	public bool NeedAutoRemove
	{
		get
		{
			return _m_bIsNeedAutoRemove;
		}
	}

	public string AssetPath
	{
		get
		{
			return _m_sMonoAssetPath;
		}
	}

	public string ObjName
	{
		get
		{
			return _m_sMonoObjName;
		}
	}

	public bool isShouldShow()
	{
		// Each ad shows at most once until reset clears the flag.
		if(_m_bIsShow)
		{
			return false;
		}

		return WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_cAdCondition, null);
	}

	public void setShow(bool _isShow)
	{
		_m_bIsShow = _isShow;
	}

	public void reset()
	{
		setShow(false);
	}
}

public class  WCGStartUpAdMgr : WCGSingleton<WCGStartUpAdMgr>
{
	private List<WCGStartUpAdInfo>		_m_lStartUpInfoList                 = null;			// 启动广告信息列表

	private WCGGUIQueueStartUpAdNode	_m_nCurNode							= null;
	private Action						_m_dDoneDelegate					= null;

	/** 构造函数	*/
	public WCGStartUpAdMgr()
	{
		_m_lStartUpInfoList = new List<WCGStartUpAdInfo>();
		_m_nCurNode = null;
		_m_dDoneDelegate = null;
	}

	//================================ refresh ================================
	//初始化
	public void init()
	{
		WCGStartUpAdRefObj _pTemp;
		for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.startUpAdMap.refList.Count; ++i)
		{
			_pTemp = WCGSingleton<WCGRefCoreMgr>.instance.startUpAdMap.refList[i];
			if(_pTemp == null)
			{
				continue;
			}

			_m_lStartUpInfoList.Add(new WCGStartUpAdInfo(_pTemp));
		}
	}

	//刷新
	public void refreshAllAD(Action _doneAction)
	{
		// Callbacks are combined with +=, so every caller waiting at the same time runs on
		// completion.
		_m_dDoneDelegate += _doneAction;

		if (_m_nCurNode != null)
		{
			return ;
		}
		
		showNextAD();
	}

	public void forceStop()
	{
		_m_nCurNode = null;

		if(_m_dDoneDelegate != null)
		{
			_m_dDoneDelegate();
		}
		_m_dDoneDelegate = null;
	}

	public void showNextAD()
	{
		// List order sets priority, and only the first eligible ad is queued per call.
		for (int i = 0; i < _m_lStartUpInfoList.Count; ++i)
		{
			if (_m_lStartUpInfoList[i] == null)
			{
				continue;
			}

			if (_m_lStartUpInfoList[i].isShouldShow())
			{
				_m_nCurNode = new WCGGUIQueueStartUpAdNode
					(_m_lStartUpInfoList[i].CanRollBackQuit, 
					_m_lStartUpInfoList[i].NeedAutoRemove, 
					_m_lStartUpInfoList[i].DoLastNodeEnter, 
					_m_lStartUpInfoList[i].AssetPath,
					_m_lStartUpInfoList[i].ObjName);
				WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(_m_nCurNode);


				_m_lStartUpInfoList[i].setShow(true);
				return ;
			}
		}

		_m_nCurNode = null;

		if(_m_dDoneDelegate != null)
		{
			_m_dDoneDelegate();
		}
		_m_dDoneDelegate = null;
	}

	public void reset()
	{
		if(_m_lStartUpInfoList != null)
		{
			for (int i = 0; i < _m_lStartUpInfoList.Count; ++i)
			{
				if (_m_lStartUpInfoList[i] == null)
				{
					continue;
				}
				
				_m_lStartUpInfoList[i].reset();
			}
		}
		// After reset the list is empty, so showNextAD goes straight to the callbacks until init
		// runs again.
		_m_lStartUpInfoList.Clear();

		_m_dDoneDelegate = null;

		// Closes whichever node is currently shown, which may be null.
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(_m_nCurNode);
		_m_nCurNode = null;
	}
}
