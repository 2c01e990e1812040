/*
 * Builds and drives the list of technology item windows in the battle technology panel. initGrid
 * works only after _onWndInitDone has created the lists. It fills the grid from an actor's level 1
 * reference data: a building lists its own science operations, while a normal or hero actor gets a
 * head item from its premise building plus the science operations of its condition actor. Every
 * item made through _createItemWnd is kept in one list, which the per-frame checks, the callbacks
 * and the refresh walk in order. A second list holds the items whose operation is recommended, and
 * the head item is left out of the progress and reset passes.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndBattleTechnologyItemsGrid : _AWCGGGUIBasicSubWndContainer <
	WCGGGUIMonoCommonTechnologyItem,
   	WCGGGUIMonoBattleTechnologyItemsGrid,
	WCGGGUIWndCommonTechnologyItem> {
	
	/// <summary>
	/// Every item created by _createItemWnd, head item included, in creation order. It is null
	/// until _onWndInitDone and again after _onDiscard, and the methods that walk it return early
	/// while it is null.
	/// </summary>
	private List<WCGGGUIWndCommonTechnologyItem> _m_wTechnologItemList;
	/// <summary>
	/// Operation list of the building last passed to _initWithBuilding; it is only read while the
	/// grid is being built.
	/// </summary>
	private List<WCGActorOperation> _m_sOperationList;
	/// <summary>
	/// Items whose operation has recommond_or_not set; only checkRecommonOperationState reads this
	/// list.
	/// </summary>
	private List<WCGGGUIWndCommonTechnologyItem> _m_sRecommondOperationItemList = null;
	/// <summary>
	/// Item made from the first operation of the premise building in _initWithActor.
	/// checkOperationProgressAndState and setAllItemUnOperation skip it, so it is updated only
	/// through the head-item methods; _onReset and _onDiscard leave it as is.
	/// </summary>
	private WCGGGUIWndCommonTechnologyItem _m_wHeadTechnologyItem = null;
	
    public WCGGGUIWndBattleTechnologyItemsGrid(WCGGGUIMonoBattleTechnologyItemsGrid _containerMono) 
        : base (_containerMono)
	{
	}

    public List<WCGGGUIWndCommonTechnologyItem> TechnologItemList 
    {
        get { return _m_wTechnologItemList; }
    }
    protected override WCGGGUIWndCommonTechnologyItem _createItemWnd(WCGGGUIMonoCommonTechnologyItem _itemMono) 
    {
        // Appending here keeps _m_wTechnologItemList in step with the items the container creates,
        // so the list must already exist when an item is created.
        WCGGGUIWndCommonTechnologyItem _item_wnd = new WCGGGUIWndCommonTechnologyItem(_itemMono);
        if (_item_wnd != null) {
            _m_wTechnologItemList.Add(_item_wnd);
        }
        return _item_wnd; 
    }
	protected override void _onShowWnd() {}
	protected override void _onHideWnd() {}
	/// <summary>
	/// Empties both lists but keeps them allocated, so initGrid can fill the grid again without
	/// another init.
	/// </summary>
	protected override void _onReset() { 
        if (_m_sRecommondOperationItemList != null) {
            _m_sRecommondOperationItemList.Clear();
        }
        if (_m_wTechnologItemList != null) {
            _m_wTechnologItemList.Clear();
        }
    }
    protected override void _onDiscard()  { 
        if (_m_sRecommondOperationItemList != null) {
            _m_sRecommondOperationItemList.Clear();
        }
        if (_m_wTechnologItemList != null) {
            _m_wTechnologItemList.Clear();
        }
        _m_sRecommondOperationItemList = null;
        _m_wTechnologItemList = null; 
    }

    /// <summary>
    /// Allocating the lists here is the precondition for initGrid and for item creation; until then
    /// the grid stays empty.
    /// </summary>
    protected override void _onWndInitDone() {
        _m_wTechnologItemList = new List<WCGGGUIWndCommonTechnologyItem>();
        _m_sRecommondOperationItemList = new List<WCGGGUIWndCommonTechnologyItem>();
    }

    // actor change delegate
    public void actorChangeDelegate(WCGActorLogic _logic, EWCGActorChgType _actorChgType) {
        // Forwards the change to every non-null item, head item included.
        if (_logic == null || _m_wTechnologItemList == null) {
            return;
        }

        WCGGGUIWndCommonTechnologyItem _technology_item;
        for (int _i=0; _i<_m_wTechnologItemList.Count; _i++) {
            _technology_item = _m_wTechnologItemList[_i];
            if (_technology_item == null) {
                continue;
            }
            _technology_item.actorChangeDelegate(_logic, _actorChgType);
        }
    }


	/// <summary>
	/// Picks the fill path by actor type: BUILDING uses _initWithBuilding, NORMAL and HERO use
	/// _initWithActor, and any other type adds no items. Nothing here removes existing items first.
	/// </summary>
	public void initGrid(WCGActorRefObj _actorRefObj){
        if (_actorRefObj == null) {
            Debug.LogError ("it's not have ActorRefData to show!");
            return;
        }
        if (_m_wTechnologItemList == null) {
            return;
        }
        if (_actorRefObj.actor_type == EWCGActorType.BUILDING) {
            _initWithBuilding (_actorRefObj, EWCGTechnologyItemInitType.BUILDING);
        } else if (_actorRefObj.actor_type == EWCGActorType.NORMAL || _actorRefObj.actor_type == EWCGActorType.HERO) {
            _initWithActor(_actorRefObj, EWCGTechnologyItemInitType.ACTOR);
        }

    }
    /// <summary>
    /// Builds items in two stages from level 1 data. Example: a premise building with operations
    /// [A, B] and a condition actor with [X science, Y not science, Z science] give items A (head),
    /// X and Z, and Z gets beLastHide.
    /// </summary>
    private void _initWithActor(WCGActorRefObj _actorRefObj, EWCGTechnologyItemInitType _itemInitType) {
        WCGGGUIWndCommonTechnologyItem _testItem = null;//遍历增加项时，用于新加入的项
        // An id of 0 is treated as missing: the error is logged and no items are added.
        if (_actorRefObj.GetLevelInfo(1).premise_building == 0) {
            Debug.LogError ("premise_building is not found, actor id:" + _actorRefObj.id);
            return;
        }
        
        WCGActorOperation _operation;
        List<WCGActorOperation> _parentOperationList = null;
        if (WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorRefObj.GetLevelInfo(1).premise_building) != null) {
            _parentOperationList = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorRefObj.GetLevelInfo(1).premise_building).GetLevelInfo(1).operation_list;
        }else{
            _parentOperationList = null;
        }
        long _refActorID = _actorRefObj.GetLevelInfo(1).condition_actor;

        // Only the first operation of the premise building is used. It gets refActorID as both ids
        // and is passed the building's produce_cost through the longer initItem overload.
        if (_parentOperationList != null && _parentOperationList.Count > 0) {
            _testItem = addItemWnd();
            
            if (_testItem != null)
            {
                if (_parentOperationList[0].recommond_or_not)
                {
                    _m_sRecommondOperationItemList.Add(_testItem);
                }
                _m_wHeadTechnologyItem = _testItem;
                _testItem.initItem(_parentOperationList[0], _refActorID, _refActorID,
                                   WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorRefObj.GetLevelInfo(1).premise_building).GetLevelInfo(1).produce_cost, _itemInitType);
            }
        }
       
        // The list is replaced by the condition actor's operations; these items get the actor's
        // own id and the condition actor id.
        _parentOperationList = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorRefObj.GetLevelInfo(1).condition_actor).GetLevelInfo(1).operation_list;
       
        for (int i=0; i<_parentOperationList.Count; i++) {
            _operation = _parentOperationList[i];
            if (_operation == null || _operation.science_or_not == false) {
                continue;
            }
            _testItem = addItemWnd();
            if (_testItem != null)
            {
                if (_operation.recommond_or_not && _m_sRecommondOperationItemList != null)
                {
                    _m_sRecommondOperationItemList.Add(_testItem);
                }
                _testItem.initItem(_operation, _actorRefObj.id, _refActorID, _itemInitType);
            }
        }
        // _testItem holds the last item added. If the condition actor has no science operation it
        // is still the head item, which then gets beLastHide.
        if (_testItem != null) {
            _testItem.beLastHide();
        }
    }

    /// <summary>
    /// Buildings have no head item and add nothing to the recommended list; each science operation
    /// in the building's own list becomes an item with the building id as both ids.
    /// </summary>
    private void _initWithBuilding(WCGActorRefObj _actorRefObj, EWCGTechnologyItemInitType _itemInitType) {
       
        WCGGGUIWndCommonTechnologyItem _testItem = null;//遍历增加项时，用于新加入的项
        _m_sOperationList = _actorRefObj.GetLevelInfo(1).operation_list;
        WCGActorOperation _operation;
        for (int i=0; i<_m_sOperationList.Count; i++) {
            _operation = _m_sOperationList[i];
            if (_operation == null || _operation.science_or_not == false) {
                continue;
            }
            _testItem = addItemWnd();
           
            if (_testItem != null) {
                _testItem.initItem(_operation, _actorRefObj.id, _actorRefObj.id, _itemInitType);
            }
        }
        if (_testItem != null) {
            _testItem.beLastHide();
        }
    }


    /// <summary>
    /// Every non-head item rechecks its conditions and resources, and only the item whose operation
    /// equals CurOperation also gets curOperationDealedRate.
    /// </summary>
    public void checkOperationProgressAndState(WCGActorOperationInfo _Operationinfo)
    {
        if (_m_wTechnologItemList == null || _Operationinfo == null)
        {
            return;
        }

            WCGGGUIWndCommonTechnologyItem _technology_item;
        for (int _i = 0; _i < _m_wTechnologItemList.Count; _i++)
        {
            _technology_item = _m_wTechnologItemList[_i];
            if (_technology_item == null ||_technology_item== _m_wHeadTechnologyItem)
            {
                continue;
            }
            _technology_item.checkConditionAndRes();
            if (_technology_item.Operation != null && _Operationinfo.CurOperation != null && _technology_item.Operation == _Operationinfo.CurOperation)
            {
                _technology_item.checkOperationProgress(_Operationinfo.curOperationDealedRate);
            }
        }
       
    }
    /// <summary>
    /// Head-item counterpart of checkOperationProgressAndState; it passes only the progress rate
    /// and does no condition or resource check.
    /// </summary>
    public void checkHeadItamProgressAndState(WCGActorOperationInfo _Operationinfo)
    {
        if (_Operationinfo == null)
        {
            return;
        }
        
        // Nothing is updated unless an actor init made a head item.
        if (_m_wHeadTechnologyItem != null && _m_wHeadTechnologyItem.Operation != null &&_Operationinfo.CurOperation == _m_wHeadTechnologyItem.Operation)
        {
            _m_wHeadTechnologyItem.checkOperationProgress(_Operationinfo.curOperationDealedRate);
        }

    }

    /// <summary>
    /// Runs the head item's own condition and resource check, kept apart from the per-item check in
    /// checkOperationProgressAndState.
    /// </summary>
    public void checkHeadItemState()
    {
        if (_m_wHeadTechnologyItem != null)
        {
            _m_wHeadTechnologyItem.checkHeadItemConditionAndRes();
        }
    }

    /// <summary>
    /// Puts every item except the head into the not-operating state.
    /// </summary>
    public void setAllItemUnOperation() {
        if (_m_wTechnologItemList == null) {
            return;
        }
        
            WCGGGUIWndCommonTechnologyItem _technology_item;
        for (int _i=0; _i<_m_wTechnologItemList.Count; _i++) {
            _technology_item = _m_wTechnologItemList[_i];
            if (_technology_item == null ||_technology_item== _m_wHeadTechnologyItem) {
                continue;
            }
            _technology_item.setUnOperation();
        }
    }

    /// <summary>
    /// Returns true at the first recommended item that is PENDING_OPERATION; a null or empty list
    /// gives false. With recommended items in states INPROGRESS, PENDING_OPERATION and NONE, the
    /// loop stops at the second and returns true.
    /// </summary>
    public bool checkRecommonOperationState() {
        if (_m_sRecommondOperationItemList != null) {
            for (int _i = 0; _i < _m_sRecommondOperationItemList.Count; _i++) {
                if (_m_sRecommondOperationItemList[_i].CurItemState == EWCGTechnologyItemState.PENDING_OPERATION) {
                    return true;
                }
            }
        }
        return false;
    }

	/// <summary>
	/// Forwards the completed operation to every item, head item included.
	/// </summary>
	public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _operation){
		if(_m_wTechnologItemList == null){
			return;
		}
		for(int i=0; i<_m_wTechnologItemList.Count; i++){
			_m_wTechnologItemList[i].onActorOperationComplete(_logic, _operation);
		}
	}
	
	/// <summary>
	/// Refreshes every item, head item included.
	/// </summary>
	public void onRefreshAllItem(){
		if(_m_wTechnologItemList == null){
			return;
		}
		for(int i=0; i<_m_wTechnologItemList.Count; i++){
			_m_wTechnologItemList[i].refreshItem();
		}
	}
}
