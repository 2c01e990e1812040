/*
 * Shows the details of one selected technology item and carries out its confirm action.
 * switchSelect fills the labels, the cost grid and the condition texts, and it looks up the item's
 * actors in the self team. Tick then keeps the condition colours, the grey state and the completed
 * view in step with the item's state. The confirm button, bound in _onWndInitDone, runs its checks
 * in a fixed order and calls comfirmOperation on the item only if all of them pass. Tick and the
 * confirm handler do nothing until switchSelect has stored an item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleTechnologyOperatorObjInfo : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleTechnologyOperatorObjInfo> {
	/// <summary>
	/// Cost grid, created only when the mono has technologyResGridMono, so every use checks it for
	/// null.
	/// </summary>
	public WCGGGUIWndBattleTechnologyResGrid	_m_wBattleTechnologyResGrid;
	
	/// <summary>
	/// Colour of the first condition label at init, reused to paint conditions that fail.
	/// </summary>
	private Color _m_cOrigColor;
	private WCGGGUIWndCommonTechnologyItem		_m_wSelectTechonlogyItem;
	/// <summary>
	/// State seen on the last Tick. switchSelect sets it to NONE, so the next Tick repaints the
	/// grey and completed state for the new item.
	/// </summary>
	private EWCGTechnologyItemState _m_eLastTimeState;
	private WCGActorOperation					_m_oCurActorOperation;
	private WCGActorLogic						_m_aCurActorLogic;
	/// <summary>
	/// First self-team actor for the item's condition actor id; while it is null the confirm
	/// handler skips the condition checks.
	/// </summary>
	private WCGActorLogic						_m_aConditionActorLogic;
	private EWCGOperationType					_m_eCurItemOperationType;
	private long								_m_lID;

	public WCGGGUIWndBattleTechnologyOperatorObjInfo(WCGGGUIMonoBattleTechnologyOperatorObjInfo _wnd)
	:base(_wnd)
	{
	}


	private WCGActorOperation CurActorOperation {
		get { return _m_oCurActorOperation; }
	}
	private WCGActorLogic CurActorLogic {
		get { return _m_aCurActorLogic; }
	}
	private EWCGOperationType CurItemOperationType {
		get { return _m_eCurItemOperationType; }
	}
	private long ID {
		get { return _m_lID; }
	}


	protected override void _onShowWnd() {}
	protected override void _onHideWnd() {}
	protected override void _onReset() {
		if (_m_wBattleTechnologyResGrid != null) {
			_m_wBattleTechnologyResGrid.resetWnd();
		}
	}

	protected override void _onDiscard()  { 
		if (_m_wBattleTechnologyResGrid != null) {
			_m_wBattleTechnologyResGrid.resetWnd();
		}
		_m_wBattleTechnologyResGrid = null; 
	}

	/// <summary>
	/// With no mono nothing is bound, so the confirm button only responds once this has run with a
	/// mono.
	/// </summary>
	protected override void _onWndInitDone() {
		if (wnd == null) {
				return;
		}

		if (wnd.technologyResGridMono != null) {
			_m_wBattleTechnologyResGrid = new WCGGGUIWndBattleTechnologyResGrid(wnd.technologyResGridMono);
		}
		ALUGUICommon.combineBtnClick(wnd.btn_confirm, _onComfirmBtnClick);

		if (wnd.operationConditionTextInfoList != null && wnd.operationConditionTextInfoList.Count != 0) {
			_m_cOrigColor = wnd.operationConditionTextInfoList[0].color;
		}
	}

	public void switchSelect(WCGGGUIWndCommonTechnologyItem _item){
		if (_item == null || wnd == null || _item.Operation == null) {
			return;
		}
		_m_wSelectTechonlogyItem = _item;
		_m_oCurActorOperation = _item.Operation;
		_m_lID = _item.ActorRefID;
		
		// Both actors are looked up in the self team's actor manager by ref id.
		_m_aCurActorLogic = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_lID);
		_m_aConditionActorLogic = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_item.ConditionActorID);
		
		_m_eCurItemOperationType = _item.OperationType;
		_m_eLastTimeState = EWCGTechnologyItemState.NONE;
		
		ALUGUICommon.setLabelTxt(wnd.curOperationName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(CurActorOperation.operation_introduce));
		
		string description = string.Empty;
		// If the translated format string has more placeholders than desc_args supplies,
		// string.Format throws, and the translated text is shown unformatted.
		try {
			description = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage( CurActorOperation.operation_desc), CurActorOperation.desc_args.ToArray());
		} catch(Exception except) {
			Debug.LogError("参数错误！\t\t" + except.ToString());
			description = WCGSingleton<WCGTextTranslate>.instance.getLanguage( CurActorOperation.operation_desc);	
		}
		ALUGUICommon.setLabelTxt(wnd.operationDescribe, description);
		if (_m_wBattleTechnologyResGrid != null) {
			_m_wBattleTechnologyResGrid.initAllResItem(_item.OperationCostList);
		}

		// Labels past the operation's condition descriptions are blanked, so text from an earlier
		// selection does not remain.
		for (int _i=0; _i<wnd.operationConditionTextInfoList.Count; _i++) {
			if (wnd.operationConditionTextInfoList[_i] == null) {
				continue;
			}
			if (_i >= CurActorOperation.actor_condition_des_list.Count) {
				wnd.operationConditionTextInfoList[_i].text = string.Empty;
			}else {
				wnd.operationConditionTextInfoList[_i].text = WCGSingleton<WCGTextTranslate>.instance.getLanguage(CurActorOperation.actor_condition_des_list[_i]);
			}
		}
		
		WCGActorResourceMgr _res_mgr = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr;
		if (_res_mgr == null) {
			return;
		}
		// Index i holds GetValue((EWCGResouceType)i), which assumes the enum's members run from 0
		// to count-1 without gaps.
		List<float> resList = new List<float>();
		for (int _i= 0; _i<Enum.GetNames(Type.GetType("EWCGResouceType")).Length; _i++) {
			resList.Add((float)_res_mgr.GetValue((EWCGResouceType)_i));
		}
		
		if (_m_wBattleTechnologyResGrid != null) {
			_m_wBattleTechnologyResGrid.refreshAllResItem(resList);
		}
		// The completed view is set both ways here, while Tick only ever switches it on.
		if (_item.CurItemState == EWCGTechnologyItemState.OPERATION_COMPLETED)
		{
			_setOperationCompleted(true);
		}
		else
		{
			_setOperationCompleted(false);
		}
	}

    /// <summary>
    /// True shows the completed group and hides the other group; false does the reverse.
    /// </summary>
    private void _setOperationCompleted(bool _bool)
    {
        if (wnd == null)
        {
            return;
        }
        for (int _i = 0; _i < wnd.operationCompleteShowGoList.Count; _i++)
        {
            ALUGUICommon.setGameObjEnable(wnd.operationCompleteShowGoList[_i], _bool);
        }
        for (int _i = 0; _i < wnd.operationCompleteHideGoList.Count; _i++)
        {
            ALUGUICommon.setGameObjEnable(wnd.operationCompleteHideGoList[_i], !_bool);
        }
    }
	
	//************Event************//
	private void _onComfirmBtnClick( GameObject go ) {
		// The first failing check shows its notice and stops. The order is: item in progress
		// (silent), then the show condition and shared team condition (only when a condition actor
		// exists), then the actor conditions, then resources.
		if (_m_wSelectTechonlogyItem == null) {
			return;
		}
        if (_m_wSelectTechonlogyItem.CurItemState == EWCGTechnologyItemState.INPROGRESS)
        {
            return;
        }
		if (_m_aConditionActorLogic != null) {
            if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(CurActorOperation.actor_condition_list_show, _m_aConditionActorLogic, null, 0)) {
				_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*OPERATION_CONDITION_NOT_ENOUGH"));
				return;
			}

          if (!WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(CurActorOperation.share_team_show_condition, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, 0))
            {
                _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*REPETITIVEOPERATION"));
                return;
            }
		}
		
		// Also recolours the condition labels, and passes when there is no condition actor.
		if (!_checkSingleCondition(CurActorOperation.actor_condition_list, _m_aConditionActorLogic)) {
			_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(CurActorOperation.unmet_tip));
			return;
		}
		
		if (!_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.OperationEnough(CurActorOperation.cost_condition_list)) {
			_AWCGGStageBattle.instance.noticeResNotEnough(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.notEnoughResouceType(CurActorOperation.cost_condition_list));
			return;
		}
		
		_m_wSelectTechonlogyItem.comfirmOperation();
	}



	/// <summary>
	/// Returns whether every condition that has a label passes, and colours the labels: green when
	/// passing, the original colour when failing, blank text past the list. A null actor counts as
	/// passing. Conditions past the last label are not evaluated. Example: three labels and two
	/// conditions, the first passing and the second failing, give green, original colour, blank,
	/// and false.
	/// </summary>
	private bool _checkSingleCondition(List<WCGSingleConditionGroupObj> _list, WCGActorLogic _logic) {
		
		if (_logic == null) {
			return true;
		}
		if (_logic == null
		    || wnd == null || wnd.operationConditionTextInfoList == null) {
			return false;
		}
		
		bool isEnable = true;
		for (int _i=0; _i<wnd.operationConditionTextInfoList.Count; _i++) {
			if (_i > _list.Count - 1) {
				if (wnd.operationConditionTextInfoList[_i] == null) {
					continue;
				}
                if (wnd.operationConditionTextInfoList[_i] != null)
                {
                    wnd.operationConditionTextInfoList[_i].text = string.Empty;
                }
			}else if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_list[_i], _logic, null, 0)) {
				if (wnd.operationConditionTextInfoList[_i] == null) {
					continue;
				}
				ALUGUICommon.setUIObjColor(wnd.operationConditionTextInfoList[_i], _m_cOrigColor);
				isEnable = false;
			}else{
				ALUGUICommon.setUIObjColor(wnd.operationConditionTextInfoList[_i], Color.green);
			}
		}
		return isEnable;
	}


	/// <summary>
	/// Condition colours are refreshed on every call, but the grey and completed views change only
	/// when the item's state differs from the one seen last time.
	/// </summary>
	public void Tick() {
		if (!isShow) {
			return;
		}
		
		if (_m_wSelectTechonlogyItem == null) {
			return;
		}
		
		if (_m_aConditionActorLogic != null) {
			_checkSingleCondition(CurActorOperation.actor_condition_list, _m_aConditionActorLogic);
		}
		
		if (_m_eLastTimeState == _m_wSelectTechonlogyItem.CurItemState) {
			return;
		}
		_m_eLastTimeState = _m_wSelectTechonlogyItem.CurItemState;
		
		if (_m_eLastTimeState == EWCGTechnologyItemState.NOT_OPERABLE) {
			for (int _i=0; _i<wnd.grayImgList.Count; _i++) {
				WCGGameCommonInfo.grayImage(wnd.grayImgList[_i]);
			}
		}else {
			for (int _i=0; _i<wnd.grayImgList.Count; _i++) {
				WCGGameCommonInfo.disgrayImage(wnd.grayImgList[_i]);
			}
		}
        if (_m_eLastTimeState == EWCGTechnologyItemState.OPERATION_COMPLETED)
        {
            _setOperationCompleted(true);
        }
	}
}
