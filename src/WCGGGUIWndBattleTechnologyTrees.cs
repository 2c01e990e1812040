/*
 * Runs the battle technology tree window as a singleton that owns a grid sub-window, an
 * operator-info sub-window and one wrapper per tab in the view's raceTabList. Clicking a tab
 * caches its location, recommend condition and type, then asks the grid to refresh with them.
 * Picking an item routes through changeTechnologyItemSelect, which shows the info panel and
 * switches it to that item. A self-rescheduling frame task drives tick, which forwards Tick to
 * both sub-windows only while the window is shown. Completed operations go to the grid;
 * cancellations go to a callback set from outside, which reset clears.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/*
 * @brief 战场中的兵种科技树窗口
 * @content UI层，战场中的兵种科技树窗口。
 */
public class WCGGGUIWndBattleTechnologyTrees : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleTechnologyTrees>
{
	static WCGGGUIWndBattleTechnologyTrees _g_instance = new WCGGGUIWndBattleTechnologyTrees();
	/// <summary>
	/// Each deal ticks the window and queues itself for the next frame, so it repeats every frame
	/// until isStopped is set. Setting the flag ends the chain at the next deal; it does not remove
	/// the task from the queue.
	/// </summary>
	protected class WCGMonoTaskCommonDeal : _IALBaseMonoTask
	{
		public bool isStopped = false;

		public WCGMonoTaskCommonDeal()
		{
		}
		
		public void deal()
		{
			if(isStopped)
			{
				return;
			}
			// Goes through the static instance rather than holding a reference to the window that
			// created it.
			WCGGGUIWndBattleTechnologyTrees.instance.tick();	
			ALMonoTaskMgr.instance.addNextFrameTask(this);
		}
	}

	List<WCGGGUIWndCommonBattleTechnologyTabItem> 		_m_lTechnologyTabList		= null;
	/// <summary>
	/// Null means no tab is chosen, which makes _onShowWnd select the default tab.
	/// </summary>
	WCGGGUIWndCommonBattleTechnologyTabItem				_m_sCurrentSelectItem		= null;
	
	EWCGActorLocation									_m_eLocationType;
	/// <summary>
	/// These hold the last selected tab's values and are passed to every grid refresh. They keep
	/// their defaults until a tab whose view is present gets clicked.
	/// </summary>
	int													_m_iRecommend_condition		= 0;
	EWCGTechnologyTabType								_m_eTechnologyTabType;
	
	/// <summary>
	/// The grid item currently in the info panel. It is separate from the tab selection and is
	/// cleared on hide.
	/// </summary>
	WCGGGUIWndCommonTechnologyItem						_m_wCurSelectWndItem		= null;
	
	/// <summary>
	/// Set from outside and invoked by onActorOperationCancel; _onReset sets it back to null.
	/// </summary>
	System.Action<WCGActorLogic, WCGActorOperation>		_m_aOperationCancelAction	= null;
	
	WCGGGUIWndBattleTechnologyGrid						_m_wBattleTechnologyGrid	= null;
	
	WCGGGUIWndBattleTechnologyOperatorObjInfo			_m_wBattleTechnologyOperatorObjInfo	= null;
	
	WCGMonoTaskCommonDeal								_m_tTickTask				= null;

	protected WCGGGUIWndBattleTechnologyTrees() : base(EALUIWndLayer.NORMAL)
	{

	}
	public static WCGGGUIWndBattleTechnologyTrees instance
	{
		get
		{
			if(null == _g_instance)
			{
				_g_instance = new WCGGGUIWndBattleTechnologyTrees();
			}
			return _g_instance;
		}
	}

	public WCGGGUIWndCommonTechnologyItem CurSelectWndItem
	{
		get
		{
			return _m_wCurSelectWndItem;
		}
	}

	public WCGGGUIWndBattleTechnologyGrid BattleTechnologyGrid
	{
		get
		{
			return _m_wBattleTechnologyGrid;
		}
	}

	public WCGGGUIWndBattleTechnologyOperatorObjInfo BattleTechnologyOperatorObjInfo
	{
		get
		{
			return _m_wBattleTechnologyOperatorObjInfo;
		}
	}

	public EWCGActorLocation LocationType			{	get{	return _m_eLocationType;			}	}
	public int RecommendCondition					{	get{	return _m_iRecommend_condition;		}	}

	public System.Action<WCGActorLogic, WCGActorOperation> OperationCancelAction
	{
		get
		{
			return _m_aOperationCancelAction;
		}
		set
		{
			_m_aOperationCancelAction = value;
		}
	}

	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoBattleTechnologyTrees.assetPath;
		}
	}

	protected override string _monoObjName 
	{
		get
		{
			return WCGGGUIMonoBattleTechnologyTrees.objName;
		}
	}

	protected override ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}
	
	protected override void _onShowWnd()
	{
		if(null == wnd)
		{
			return;
		}

		// The grid is shown before the default tab is chosen. The default applies only when no tab
		// is selected, so reopening after a hide keeps the last tab, because hide does not clear
		// _m_sCurrentSelectItem.
		if(_m_wBattleTechnologyGrid != null)
		{
			_m_wBattleTechnologyGrid.showWnd();
			if(_m_sCurrentSelectItem == null)
			{
				SetCurrentTab(wnd.defaulShowLevel, wnd.defaulShowLocation);
			}
		}

		// The info panel starts hidden on every show and reappears only through
		// changeTechnologyItemSelect.
		if(_m_wBattleTechnologyOperatorObjInfo != null)
		{
			_m_wBattleTechnologyOperatorObjInfo.hideWnd();
		}
		
		if(_m_wBattleTechnologyGrid != null)
		{
			_m_wBattleTechnologyGrid.onRefreshAllItem();
		}
	}
	
	protected override void _onHideWnd()
	{
		// Clearing the item here means that, after reopening, selecting even the previously
		// selected item gets past the equality check in changeTechnologyItemSelect.
		if(_m_wCurSelectWndItem != null)
		{
			_m_wCurSelectWndItem.disSelect();
		}
		_m_wCurSelectWndItem = null;
	}
	
	protected override void _onReset()
	{
		if(_m_wBattleTechnologyGrid != null)
		{
			_m_wBattleTechnologyGrid.resetWnd();
		}

		if(_m_wBattleTechnologyOperatorObjInfo != null)
		{
			_m_wBattleTechnologyOperatorObjInfo.resetWnd();
		}

		if(null != _m_lTechnologyTabList)
		{
			WCGGGUIWndCommonBattleTechnologyTabItem 		item		= null;
			for(int i=0;i<_m_lTechnologyTabList.Count;i++)
			{
				item	= _m_lTechnologyTabList[i];
				if(null == item)
				{
					continue;
				}
				item.resetWnd();
			}			
		}

		// Clearing the tab selection makes the next show select the default tab again; the tab
		// list itself is kept.
		_m_sCurrentSelectItem	= null;
		
		_m_aOperationCancelAction	= null;
	}
	
	protected override void _onDiscard()
	{
		if(_m_wBattleTechnologyGrid != null)
		{
			_m_wBattleTechnologyGrid.discard();
		}

		if(_m_wBattleTechnologyOperatorObjInfo != null)
		{
			_m_wBattleTechnologyOperatorObjInfo.discard();
		}

		if(null != _m_lTechnologyTabList)
		{
			WCGGGUIWndCommonBattleTechnologyTabItem 		item		= null;
			for(int i=0;i<_m_lTechnologyTabList.Count;i++)
			{
				item	= _m_lTechnologyTabList[i];
				if(null == item)
				{
					continue;
				}
				item.discard();
			}			
		}

		if(null != _m_lTechnologyTabList)
		{
			_m_lTechnologyTabList.Clear();
		}
		_m_lTechnologyTabList	= null;

		if(null != _m_tTickTask)
		{
			// The task may still be queued for the next frame; the flag makes its next deal return
			// without requeueing.
			_m_tTickTask.isStopped	= true;
			_m_tTickTask			= null;
		}
		
		_m_sCurrentSelectItem	= null;

		_m_wBattleTechnologyGrid			= null;

		_m_wBattleTechnologyOperatorObjInfo	= null;
	}
	
	/// <summary>
	/// Every tab registers its location, condition and type with the grid in raceTabList order,
	/// before initGrid fills it. This method also starts a new per-frame task each time it runs,
	/// stopping the one before; discard stops it.
	/// </summary>
	protected override void _onWndInitDone()
	{
		if(null == wnd)
		{
			return;
		}

		if(null != wnd.TransparentBk)
		{
			ALUGUICommon.combineBtnClick(wnd.TransparentBk, _setTransparentBkClick);
		}

		if(null != wnd.clostBtn)
		{
			ALUGUICommon.combineBtnClick(wnd.clostBtn, _setTransparentBkClick);
		}

		if(null != wnd.technologyGrid)
		{
			_m_wBattleTechnologyGrid	= new WCGGGUIWndBattleTechnologyGrid(wnd.technologyGrid);
		}

		if(null != wnd.operatorObjInfo)
		{
			_m_wBattleTechnologyOperatorObjInfo	= new WCGGGUIWndBattleTechnologyOperatorObjInfo(wnd.operatorObjInfo);
		}

		if(null == _m_lTechnologyTabList)
		{
			_m_lTechnologyTabList	= new List<WCGGGUIWndCommonBattleTechnologyTabItem>();
		}

		if(null != wnd.raceTabList)
		{
			WCGGGUIMonoCommonBattleTechnologyTabItem	item		= null;
			for(int i=0;i<wnd.raceTabList.Count;i++)
			{
				item	= wnd.raceTabList[i];
				if(item == null)
				{
					continue;
				}
				WCGGGUIWndCommonBattleTechnologyTabItem		tabItem		= new WCGGGUIWndCommonBattleTechnologyTabItem(item);
				_m_lTechnologyTabList.Add(tabItem);

				_m_wBattleTechnologyGrid.addNewTagInfo(item.locationType, item.recommend_condition, item.technologyType);

				tabItem.clickDelegate	+= _OnClickSelectTechnologyTabItem;
			}

			// No tab starts selected, so the first show falls through to SetCurrentTab with the
			// view's defaults.
			_m_sCurrentSelectItem	= null;
		}
		
		// The grid gets the player's actor ids first, then the hero ids, together with the
		// player's race id.
		List<WCGLinkActor>				allEntityList		= new List<WCGLinkActor>(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.actorIds);
		allEntityList.AddRange(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.heroIds);
		_m_wBattleTechnologyGrid.initGrid(allEntityList, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.raceId);
		
		if(null != _m_tTickTask)
		{
			_m_tTickTask.isStopped	= true;
		}
		_m_tTickTask	= new WCGMonoTaskCommonDeal();
		ALMonoTaskMgr.instance.addMonoTask(_m_tTickTask);
	}

	void _setTransparentBkClick(GameObject _go)
	{
		hideWnd();
	}

	public void _OnClickSelectTechnologyTabItem(WCGGGUIWndCommonBattleTechnologyTabItem _tabItem)
	{
		// A null tab or a click on the already selected tab does nothing, so the grid is not
		// refreshed twice for the same tab.
		if(_tabItem == null || _m_sCurrentSelectItem == _tabItem)
		{
			return;
		}
		if(_m_sCurrentSelectItem != null)
		{
			_m_sCurrentSelectItem.setSelected(false);
		}

		_m_sCurrentSelectItem	= _tabItem;
		_m_sCurrentSelectItem.setSelected(true);
		
		// The cached values change only when both the grid and the tab's view exist; otherwise the
		// refresh below reuses the previous values.
		if(_m_wBattleTechnologyGrid != null && _m_sCurrentSelectItem.wnd != null)
		{
			_m_iRecommend_condition	= _m_sCurrentSelectItem.wnd.recommend_condition;
			_m_eLocationType		= _m_sCurrentSelectItem.wnd.locationType;
			_m_eTechnologyTabType	= _m_sCurrentSelectItem.wnd.technologyType;
		}

		_m_wBattleTechnologyGrid.refreshAllItem(_m_iRecommend_condition, _m_eLocationType, _m_eTechnologyTabType);
	}

	public void SetCurrentTab(long _cityLevel, EWCGActorLocation _location)
	{
		WCGGGUIWndCommonBattleTechnologyTabItem			tabItem		= null;
		// Linear search: the first tab whose location equals _location and whose
		// recommend_condition equals _cityLevel is selected. For example, level 3 at a given
		// location picks the first tab with condition 3 there. If no tab matches, the selection
		// stays as it was.
		for(int i=0;i<_m_lTechnologyTabList.Count;i++)
		{
			tabItem			= _m_lTechnologyTabList[i];
			if(tabItem == null || tabItem.wnd == null)
			{
				continue;
			}
			if(tabItem.wnd.locationType == _location && tabItem.wnd.recommend_condition == _cityLevel)
			{
				_OnClickSelectTechnologyTabItem(tabItem);
				return;
			}
		}
	}

	public void changeTechnologyItemSelect(WCGGGUIWndCommonTechnologyItem _selectItem)
	{
		// Selecting the same item again, including null when nothing is selected, leaves both the
		// panel and the selection untouched.
		if(_m_wCurSelectWndItem == _selectItem)
		{
			return;
		}

		if(_m_wBattleTechnologyOperatorObjInfo != null)
		{
			// The panel is shown before the old item is deselected and the panel is switched to
			// the new one.
			_m_wBattleTechnologyOperatorObjInfo.showWnd();
		}

		if(_m_wCurSelectWndItem != null)
		{
			_m_wCurSelectWndItem.disSelect();
		}

		if(_m_wBattleTechnologyOperatorObjInfo != null)
		{
			_m_wBattleTechnologyOperatorObjInfo.switchSelect(_selectItem);
		}
		

		_m_wCurSelectWndItem	= _selectItem;
	}

	public void tick()
	{
		// The frame task keeps running while the window is hidden, but this check makes those
		// ticks do nothing.
		if(!isShow)
		{
			return;
		}

		if(_m_wBattleTechnologyGrid != null)
		{
			_m_wBattleTechnologyGrid.Tick();
		}

		if(_m_wBattleTechnologyOperatorObjInfo != null)
		{
			_m_wBattleTechnologyOperatorObjInfo.Tick();
		}
	}

	public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _operation)
	{
		if(_m_wBattleTechnologyGrid == null)
		{
			return;
		}

		_m_wBattleTechnologyGrid.onActorOperationComplete(_logic, _operation);
	}
	
	public void onActorOperationCancel(WCGActorLogic _logic, WCGActorOperation _actorOperation)
	{
		if(OperationCancelAction != null)
		{
			OperationCancelAction(_logic, _actorOperation);
		}
	}
}
