/*
 * One entry in the battle technology tree. initItem binds it to an operation, an actor ref ID, a
 * condition actor ref ID and a cost list. It then shows the name, the icon and the cost grid.
 * Outside callers push updates through the check, refresh, progress and actor-event methods. These
 * move the item between pending (1), not operable (2), in progress (3) and completed (4) through
 * an animator "state" integer. _onWndInitDone creates the icon and cost grid that initItem uses.
 * It also subscribes to the tree's cancel event, and _onDiscard removes that subscription.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;


public class WCGGGUIWndCommonTechnologyItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonTechnologyItem> 
{
	private WCGGuiWndSprite	_m_wIconSubWnd			= null;
	/// <summary>
	/// Logical state. It is updated on every state call, even when no animator exists.
	/// </summary>
	private EWCGTechnologyItemState	_m_eCurItemState = EWCGTechnologyItemState.NONE;
	/// <summary>
	/// Last state actually sent to the animator. It lets repeated calls for the same state skip the
	/// animator.
	/// </summary>
	private EWCGTechnologyItemState _m_eCurAnimatorState = EWCGTechnologyItemState.NONE;
	/// <summary>
	/// For ACTOR init, comfirmOperation uses this to find a live actor and then that actor's
	/// condition_actor. For BUILDING init, that live actor is used directly. For building operation
	/// types, completion means an actor with this ref exists.
	/// </summary>
	private long _m_lActorRefID = 0;
	/// <summary>
	/// The first live actor with this ref ID is the one whose state checkConditionAndRes tests
	/// against actor_condition_list.
	/// </summary>
	private long _m_lCondionActorRefID = 0;
	private EWCGTechnologyItemInitType 	_m_eItemInitType	= EWCGTechnologyItemInitType.ACTOR;
	private EWCGOperationType				_m_eOperationType;
	private WCGActorOperation	_m_aOperation		= null;
	private List<WCGActorCost>				_m_lOperationCostList = null;



	private WCGGGUIWndBattleTechnologyResGrid					_m_wTechnologyResGrid		= null;

	public WCGGGUIWndCommonTechnologyItem(WCGGGUIMonoCommonTechnologyItem _wnd) : base(_wnd) {}

	public long ActorRefID{
		get {return _m_lActorRefID;}
	}

	public long ConditionActorID
	{
		get{return _m_lCondionActorRefID;}
	}

	public WCGGGUIWndBattleTechnologyResGrid TechnologyResGrid
	{
		get{return _m_wTechnologyResGrid;}
	}

	public WCGActorOperation Operation
	{
		get{return _m_aOperation;}
	}

	public EWCGTechnologyItemState CurItemState
	{
		get{return _m_eCurItemState;}
	}

	public EWCGOperationType OperationType
	{
		get{return _m_eOperationType;}
	}

	public List<WCGActorCost> OperationCostList
	{
		get{return _m_lOperationCostList;}
	}

//------------------------------
#region WND_DEFAULT
//------------------------------
	protected override void _onShowWnd ()
	{
		WCGActorResourceMgr resouceMgr = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr;
		if(resouceMgr == null)
			return;
		
		List<float>	resList = new List<float>();
		// Each index from 0 up to the number of EWCGResouceType names is cast to that enum. List
		// position i therefore holds the self team's amount of resource type i.
		for(int i = 0; i < Enum.GetNames (Type.GetType ("EWCGResouceType")).Length; i++)
		resList.Add(resouceMgr.GetValue((EWCGResouceType)i));
		
		// Passes the current amounts to the cost grid.
		if(_m_wTechnologyResGrid != null)
			_m_wTechnologyResGrid.refreshAllResItem(resList);
	}
	
	protected override void _onHideWnd ()
	{}
	
	/// <summary>
	/// Releases the icon texture and clears the cost grid. The cancel subscription stays in place.
	/// </summary>
	protected override void _onReset ()
	{
		if(_m_wIconSubWnd != null)
			_m_wIconSubWnd.discardTexture();
		
		if(_m_wTechnologyResGrid != null)
			_m_wTechnologyResGrid.resetWnd();
	}
	
	protected override void _onDiscard ()
	{
		if (_m_wIconSubWnd != null) 
		{
			_m_wIconSubWnd.discard();
		}
		_m_wIconSubWnd = null;
		
		if(_m_wTechnologyResGrid != null)
			_m_wTechnologyResGrid.resetWnd();
		_m_wTechnologyResGrid = null;
		
		_m_lOperationCostList = null;
		
		
		// Undoes the subscription made in _onWndInitDone. This stops the tree singleton from
		// calling _operationCancel on a discarded item.
		WCGGGUIWndBattleTechnologyTrees.instance.OperationCancelAction -= _operationCancel;
	}
	
	protected override void _onWndInitDone ()
	{
		if(null == wnd) return;
		
		if (wnd.technologyResGridMono != null) 
		{
			_m_wTechnologyResGrid = new WCGGGUIWndBattleTechnologyResGrid(wnd.technologyResGridMono);
		}

		if (wnd.selectBtn != null) 
		{
			// Clicking the item selects it in the tree through _setSelect.
			ALUGUICommon.combineBtnClick (wnd.selectBtn, _setSelect);
		}

		if (null != wnd.head) 
		{
			_m_wIconSubWnd = new WCGGuiWndSprite (wnd.head);
		}
		// Both states start at NONE. This way the first state call always reaches the animator.
		_m_eCurItemState = EWCGTechnologyItemState.NONE;
		_m_eCurAnimatorState = EWCGTechnologyItemState.NONE;
		if (wnd.progressSlider != null) 
		{
			// The progress slider only displays progress and cannot be operated.
			ALUGUICommon.setButtonDisable (wnd.progressSlider);
		}

		_m_lOperationCostList = new List<WCGActorCost> ();

		WCGGGUIWndBattleTechnologyTrees.instance.OperationCancelAction += _operationCancel;

	}

	/// <summary>
	/// This overload takes the costs to display from the caller. The other overload uses the
	/// operation's own cost_condition_list. Both overloads return before changing anything when the
	/// prefab or the operation is missing.
	/// </summary>
	public void initItem(WCGActorOperation _operation, long _actorRefID, long _condition_actor_id, List<WCGActorCost> _costList, EWCGTechnologyItemInitType _initType)
	{
		if (wnd == null || _operation == null) 
		{
			return;
		}
		_m_eItemInitType		= _initType;
		_m_lActorRefID 		= _actorRefID;
		_m_aOperation		= _operation;
		_m_eOperationType 		= _m_aOperation.operation_type;
		_m_lCondionActorRefID	= _condition_actor_id;

		if (wnd.NameText != null) 
		{
			ALUGUICommon.setLabelTxt(wnd.NameText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_aOperation.operation_introduce));
		}
		if (_m_wIconSubWnd != null) 
		{
			// An operation without an icon hides the icon sub-window instead of showing a blank
			// one.
			if (_m_aOperation.icon == null) 
			{
				_m_wIconSubWnd.hideWnd();
			} 
			else 
			{
				_m_wIconSubWnd.showWnd();
				_m_wIconSubWnd.setTexture(_m_aOperation.icon);
				
			}
		}

		showWnd();

		_m_lOperationCostList = _costList;
		// Fills the cost grid with one entry per cost in the given list.
		_m_wTechnologyResGrid.initAllResItem( _m_lOperationCostList);
	}

	public void initItem(WCGActorOperation _operation, long _actorRefID, long _condition_actor_id, EWCGTechnologyItemInitType _initType)
	{
		if (wnd == null || _operation == null) 
		{
			return;
		}
		
		_m_lCondionActorRefID		= _condition_actor_id;
		
		_m_eItemInitType		= _initType;
		_m_aOperation		= _operation;
		_m_lActorRefID 		= _actorRefID;
		_m_eOperationType 		= _m_aOperation.operation_type;

		if (wnd.NameText != null) 
		{
			ALUGUICommon.setLabelTxt(wnd.NameText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_aOperation.operation_introduce));
		}

		if (_m_wIconSubWnd != null) 
		{
			if (_m_aOperation.icon == null) 
			{
				_m_wIconSubWnd.hideWnd();
			} 
			else 
			{
				_m_wIconSubWnd.showWnd();
				_m_wIconSubWnd.setTexture(_m_aOperation.icon);
			}
		}

		showWnd();
		_m_lOperationCostList = _m_aOperation.cost_condition_list;
		_m_wTechnologyResGrid.initAllResItem(_m_lOperationCostList);
	}





	/// <summary>
	/// Runs when the player confirms this item. For NORMAL operations it looks up the actor that
	/// should perform the operation. ACTOR init uses the first live actor of this ref, then the
	/// first live actor of its level's condition_actor. BUILDING init uses the first live actor of
	/// this ref. If none is found, it shows a missing-building notice and stops. A failed unit or
	/// team show condition also stops without a message. Any other operation type is passed to the
	/// battle bar for building placement. The tree closes on every path that reaches the end.
	/// </summary>
	public void comfirmOperation()
	{
		if (_m_eOperationType == EWCGOperationType.NORMAL) 
		{
			WCGActorLogic actorLogic = null;
			
			if(_m_eItemInitType == EWCGTechnologyItemInitType.ACTOR)
			{
				if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor (_m_lActorRefID) != null) 
				{
					actorLogic = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor (_m_lActorRefID).ActorLevel.condition_actor);
				}
			}
			else if(_m_eItemInitType == EWCGTechnologyItemInitType.BUILDING)
			{
				actorLogic = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_lActorRefID);
			}
			else
				actorLogic = null;
			
			if (actorLogic == null) 
			{
				_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*LACKPRODUCTIONBUILDING"));
				return;
			}
			
			//检测单位状态条件
			if(!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_aOperation.actor_condition_list_show, actorLogic, null))
				return ;
			
			
			//判断队伍条件
			if(!WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(_m_aOperation.share_team_show_condition, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, 0))
				return ;
			
			
			WCGSingleton<WCGBattleInteract>.instance.ConfimActorOperation(actorLogic, _m_aOperation, true);
		} 
		else 
		{
			WCGGGUIWndBattleBar.instance.setSelectBuilding(_m_lActorRefID, _m_eOperationType);
		}
		
		WCGGGUIWndBattleTechnologyTrees.instance.hideWnd();

	}


	/// <summary>
	/// Leaves completed and in-progress items alone. Otherwise the item becomes not operable when
	/// the team lacks the costs or the condition actor fails actor_condition_list. If both checks
	/// pass, it becomes pending.
	/// </summary>
	public void checkConditionAndRes()
	{
		if(_m_eCurItemState == EWCGTechnologyItemState.OPERATION_COMPLETED || _m_eCurItemState == EWCGTechnologyItemState.INPROGRESS)
			return;

		//检查条件是否满足并且资源足够
		if(!_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.OperationEnough(_m_aOperation.cost_condition_list) ||
			!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable (_m_aOperation.actor_condition_list, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_lCondionActorRefID)))
		{
			setUnOperation();
			return;
		}

		PendingOperation();
	}

	/// <summary>
	/// Header variant of the check. It becomes pending only when the costs are affordable and the
	/// team's main city level reaches the actor's recommend_condition. Otherwise it becomes not
	/// operable.
	/// </summary>
	public void checkHeadItemConditionAndRes()
	{
		if(_m_eCurItemState == EWCGTechnologyItemState.OPERATION_COMPLETED || _m_eCurItemState == EWCGTechnologyItemState.INPROGRESS)
			return;

		//检查条件是否满足并且资源足够
		if(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.OperationEnough(_m_aOperation.cost_condition_list) && _AWCGGStageBattle.instance.BattleMgr.SelfTeam.mainCityLvl >= WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_lActorRefID).recommend_condition)
		{
			PendingOperation();

			return;
		}
		setUnOperation();
	}

	void _operationCancel(WCGActorLogic _logic, WCGActorOperation _actorOperation)
	{
		if (_logic == null || _actorOperation == null) 
		{
			return;
		}
		// Matches by object reference. Only a cancel of this exact operation returns the item to
		// pending.
		if (_actorOperation == _m_aOperation) 
		{
			PendingOperation();
		}
	}

	/// <summary>
	/// Decides whether the operation is done. BUILDING and HEROBUILDING are done once an actor of
	/// this ref exists. For other types it reads level 1 of the actor's data. It returns false when
	/// that data is missing, or when the actor is a main building whose condition_actor is 0.
	/// Otherwise it tests actor_conditon_done_list against a live actor. It uses the condition
	/// actor if one exists and this item's own actor if not.
	/// </summary>
	bool _checkOperationCompleteState()
	{
		if (_m_eOperationType == EWCGOperationType.BUILDING || _m_eOperationType == EWCGOperationType.HEROBUILDING) 
		{
			return _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(ActorRefID) != null;
		}

		WCGActorRefObj operationActor = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_lActorRefID);


		long actorID = 0;

		if(operationActor == null || operationActor.GetLevelInfo(1) == null 
			|| (operationActor.actor_unit_type == EWCGActorUnitType.MAIN_BUILDING && operationActor.GetLevelInfo(1).condition_actor == 0))
			return false;

		if(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(operationActor.GetLevelInfo(1).condition_actor) == null)
			actorID = _m_lActorRefID;
		else
			actorID = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_lActorRefID).GetLevelInfo(1).condition_actor;

		//检查条件是否满足并且资源足够
		if(WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable (_m_aOperation.actor_conditon_done_list, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(actorID)))
		{
			return true;
		}
		
		return false;
	}

	public void refreshItem()
	{
		// Completion takes priority over the stored state. After it, the current state is
		// re-applied. An item still in NONE is left unchanged.
		if(_checkOperationCompleteState())
		{
			OperationCompleted();
			return;
		}

		if (_m_eCurItemState == EWCGTechnologyItemState.PENDING_OPERATION) 
		{
			PendingOperation();
		} 
		else if (_m_eCurItemState == EWCGTechnologyItemState.INPROGRESS) 
		{
			_inProgress();
		} 
		else if (_m_eCurItemState == EWCGTechnologyItemState.NOT_OPERABLE) 
		{
			setUnOperation();
		}
	}

	public void actorChangeDelegate(WCGActorLogic _logic, EWCGActorChgType _actorChgType)
	{
		if (_logic == null) 
		{
			return;
		}

		// When an actor of this ref is removed, the item goes back to pending.
		if (_logic.ActorRef.id == _m_lActorRefID) 
		{
			if(_actorChgType == EWCGActorChgType.REMOVE)
				PendingOperation();
		}
	}


	//<!-- 重构前建筑和科技的条件分属建筑对科技的强耦合
	public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _operation)
	{
		// Reacts to another actor finishing an operation. The result counts only when the
		// reporting actor's ref ID matches the one chosen below and the operation is the same
		// object. Even then, OperationCompleted checks the completion conditions again.
		if (_logic == null || _operation == null) 
		{
			return;
		}

		// Stays 0 for a NORMAL operation whose init type is neither ACTOR nor BUILDING.
		long actorRefID = 0;

		//<!-- 由于建筑表里的premise_building指向从科技，而科技有多个前辈条件，导致这里判断显得异常清晰。而且都这里的逻辑都是对CSV的表述，建筑对科技的耦合没有解耦
		if(_m_eOperationType == EWCGOperationType.NORMAL)
		{
			if(_m_eItemInitType == EWCGTechnologyItemInitType.ACTOR)
				actorRefID = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_lActorRefID).GetLevelInfo(1).condition_actor;
			else if(_m_eItemInitType == EWCGTechnologyItemInitType.BUILDING)
				actorRefID = _m_lActorRefID;
		}
		else
		{
			// Non-NORMAL operations are reported by the level-1 premise_building of this item's
			// actor.
			actorRefID = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_lActorRefID).GetLevelInfo(1).premise_building;
		}//-->

		//操作完成
		if (_logic.ActorRef.id == actorRefID && _operation == _m_aOperation) 
		{
			OperationCompleted();
		}


	}
	#endregion

	//-------------------------------------------------
	#region TECHNOLOGY_BTN 科技按钮
	//-------------------------------------------------
	void _setSelect(GameObject _go)
	{
		// Shows this item's selection visuals. The tree is then asked to switch its selected item,
		// passing this item.
		setSelectShowList(true);
		WCGGGUIWndBattleTechnologyTrees.instance.changeTechnologyItemSelect(this);
	}

	public void beLastHide()
	{
		if (wnd == null || wnd.beLastHideList == null) 
		{
			return;
		}
		for (int i = 0; i < wnd.beLastHideList.Count; i++) 
		{
			// Turns off every object in beLastHideList.
			ALUGUICommon.setGameObjDisable (wnd.beLastHideList [i]);
		}
	}

	public void disSelect()
	{
		setSelectShowList(false);
	}

	/// <summary>
	/// A true argument enables selectShowList and disables selectHideList. A false argument does
	/// the reverse.
	/// </summary>
	public void setSelectShowList(bool _shoulHide)
	{
		if (wnd == null) 
		{
			return;
		}
		if (wnd.selectShowList != null) 
		{
			for (int i = 0; i < wnd.selectShowList.Count; i++) 
			{
				ALUGUICommon.setGameObjEnable(wnd.selectShowList[i], _shoulHide);
			}
		}
		
		if (wnd.selectHideList != null) 
		{
			for (int i = 0; i < wnd.selectHideList.Count; i++) 
			{
				ALUGUICommon.setGameObjEnable(wnd.selectHideList[i], !_shoulHide);
			}
		}
	}

	#endregion

	//-------------------------------------------------
	#region 状态切换
	//-------------------------------------------------
	//进度条滑动
	public void checkOperationProgress(float _sliderValue)
	{
		// A completed item ignores any further progress updates.
		if(_m_eCurItemState == EWCGTechnologyItemState.OPERATION_COMPLETED)
			return;

		// Examples: 0 hides the slider. 0.5 shows the slider at 0.5 and marks the item in
		// progress. Anything from 0.99 up counts as completed.
		if (_sliderValue <= 0) 
		{
			ALUGUICommon.setGameObjEnable(wnd.progressSlider, false);
		} 
		else if(_sliderValue >= 0.99f)
		{
			OperationCompleted();
		}
		else 
		{
			ALUGUICommon.setGameObjEnable(wnd.progressSlider, true);
			ALUGUICommon.setSliderScale(wnd.progressSlider, _sliderValue);
			_inProgress();
		}
	}
	

	public void setUnOperation()
	{
		_setAnimatorInt ("state", 2, EWCGTechnologyItemState.NOT_OPERABLE);
	}

	public void _inProgress()
	{
		_setAnimatorInt ("state", 3, EWCGTechnologyItemState.INPROGRESS);
	}

	public void PendingOperation()
	{
		_setAnimatorInt ("state", 1, EWCGTechnologyItemState.PENDING_OPERATION);
	}

	public void OperationCompleted()
	{
		// Falls back to pending when the completion conditions do not hold. This covers callers
		// that report completion too early.
		if(!_checkOperationCompleteState())
		{
			PendingOperation();
			return;
		}

		_setAnimatorInt ("state", 4, EWCGTechnologyItemState.OPERATION_COMPLETED);
	}

	void _setAnimatorInt(string _intgerType, int _value, EWCGTechnologyItemState _state)
	{
		// The state is stored before the animator checks, so CurItemState stays correct even when
		// the item has no animator.
		_m_eCurItemState = _state;

		if (wnd == null || wnd.animator == null) 
		{
			return;
		}

		if(_m_eCurAnimatorState == _state)
			return;

		if (_state == EWCGTechnologyItemState.OPERATION_COMPLETED) 
		{
			// Completed items hide the slider. Pending items reset it to 0.
			ALUGUICommon.setGameObjEnable(wnd.progressSlider, false);
		} 
		else if(_state == EWCGTechnologyItemState.PENDING_OPERATION)
		{
			ALUGUICommon.setSliderScale(wnd.progressSlider, 0);
		}

		// An inactive animator is not updated, and _m_eCurAnimatorState keeps its old value. A
		// later call with the same state therefore tries again.
		if (wnd.animator.isActiveAndEnabled) 
		{
			_m_eCurAnimatorState = _state;
			wnd.animator.SetInteger (_intgerType, _value);
		}
	}

	#endregion

}
