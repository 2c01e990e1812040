/*
 * Shows the local team's soul resource count and a grid of team-skill items for one sign type, and
 * keeps both in step with battle events. Initialisation binds to the battle manager's self team
 * and listens for self-group changes and for skills being added or removed. Showing the window
 * subscribes to resource changes; hiding, resetting, discarding or a group change unsubscribes.
 * Selecting an item installs its UseSkillStageOp and opens the use-skill operation bar, and
 * deselecting rolls the item back and hides the bar. Drag calls from outside are routed by skill
 * object to the matching item, and finished item drags are relayed to DragTeamSkillEnd.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using System;
public class WCGGGUIWndTeamSkillGrid : _ATWCGGGUIWndBattleSelectGrid<WCGGGUIMonoTeamSkillGridItem, WCGGGUIMonoTeamSkillGrid, WCGGGUIWndTeamSkillGridItem>{
	/// <summary>
	/// Team whose resources and skills are observed; re-read on each self-group change, which moves
	/// the resource subscription to the new team.
	/// </summary>
	WCGBattleTeam battleTeam;
	/// <summary>
	/// Raised by _onDragTeamSkillEnd when any item ends a drag in building mode; cleared on reset
	/// and discard.
	/// </summary>
	public System.Action<Vector2, WCGGGUIWndTeamSkillGridItem> _m_aDragTeamSkillEnd = null;
	//lua使用
	public System.Action<Vector2, WCGGGUIWndTeamSkillGridItem> DragTeamSkillEnd
	{
		get{return _m_aDragTeamSkillEnd;}
		set{_m_aDragTeamSkillEnd = value;}	
	}
	public EWCGTeamSkillSignType SignType{
		// Reports NONE until the mono is bound, so items built before then would match only
		// NONE-signed skills.
		get{return wnd == null ? EWCGTeamSkillSignType.NONE : wnd.signType;}
	}

	public WCGGGUIWndTeamSkillGrid(WCGGGUIMonoTeamSkillGrid _gridMono): base(_gridMono){
		
	}
	protected override WCGGGUIWndTeamSkillGridItem _createItemWnd(WCGGGUIMonoTeamSkillGridItem _itemMono)
	{
		return new WCGGGUIWndTeamSkillGridItem(_itemMono);
	}
	/// <summary>
	/// Undoes the subscriptions made in _onWndInitDone and _onShowWnd; removing a C# delegate that
	/// was never added has no effect, so running this after a hide does nothing extra.
	/// </summary>
	protected override void _onDiscard()
	{
		if(_AWCGGStageBattle.instance != null)
		{
			WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
			battleMgr.onSelfGroupChg -= _onSelfGroupChgChange;
		}
		_m_aDragTeamSkillEnd = null;
		if(battleTeam != null)
		{
			WCGActorResourceMgr mgr = battleTeam.ResourceMgr;
			mgr.onResourceCountChg -= _onResourceCountChange;
		}
		if(battleTeam != null)
		{
			battleTeam.SkillMgr.AddTeamSkill   -= _addTeamSkill;
	        battleTeam.SkillMgr.RemoveTeamSkill -= _removeTeamSkill;
		}
		battleTeam = null;
	}
	/// <summary>
	/// Only the resource handler is dropped; the skill add and remove handlers stay attached, so
	/// the item list keeps following the team while hidden.
	/// </summary>
	protected override void _onHideWnd(){
		if(battleTeam != null)
		{
			WCGActorResourceMgr mgr = battleTeam.ResourceMgr;
			mgr.onResourceCountChg -= _onResourceCountChange;
		}
	}

	protected override void _onReset(){
		if(battleTeam != null)
		{
			WCGActorResourceMgr mgr = battleTeam.ResourceMgr;
			mgr.onResourceCountChg -= _onResourceCountChange;
		}
		_m_aDragTeamSkillEnd = null;
	}

	/// <summary>
	/// Pairs with _onHideWnd so one resource handler is attached per shown period; the refresh then
	/// pulls the current value, because changes made while hidden were never received.
	/// </summary>
	protected override void _onShowWnd(){
		if(battleTeam != null)
		{
			WCGActorResourceMgr mgr = battleTeam.ResourceMgr;
			mgr.onResourceCountChg += _onResourceCountChange;
		}
		_refreshWnd();
	}
	
	protected override void _onWndInitDone(){
		battleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
		if(wnd == null){
			return;
		}
		WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
		battleMgr.onSelfGroupChg += _onSelfGroupChgChange;
		
		setSoulRes(0);
		// The list is created only here, so initData and the skill handlers rely on this having
		// run first.
		_m_lItemList = new List<WCGGGUIWndTeamSkillGridItem>();
		battleTeam.SkillMgr.AddTeamSkill   += _addTeamSkill;
        battleTeam.SkillMgr.RemoveTeamSkill += _removeTeamSkill;

		// Shifts the window left by a fraction of screen width, e.g. a 1920-wide screen with an
		// offset of 0.05 moves it 96 units.
		wnd.transform.localPosition -= new Vector3(Screen.width * WCGSingleton<WCGRefCoreMgr>.instance.general.horizontal_off_set, 0, 0);
	}
	
	/// <summary>
	/// Moves the resource subscription from the old self team to the new one before refreshing, so
	/// the soul count follows the group now in control.
	/// </summary>
	private void _onSelfGroupChgChange()
	{
		if(battleTeam != null)
		{
			WCGActorResourceMgr mgr = battleTeam.ResourceMgr;
			mgr.onResourceCountChg -= _onResourceCountChange;
		}
		battleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
		if(battleTeam != null)
		{
			WCGActorResourceMgr mgr = battleTeam.ResourceMgr;
			mgr.onResourceCountChg += _onResourceCountChange;
		}
		_refreshWnd();
	}

	private void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType,long _curValue, long _chgValue)
	{
		if(_type == EWCGResouceType.SOUL)
		{
			// The event reports soul in units a hundred times finer than shown, so 250 displays as
			// 2. _refreshWnd divides GetValue the same way.
			setSoulRes(_curValue/100);
			_setTriggerEvent("change");
		}
	}

	private void _refreshWnd()
	{
		if(battleTeam != null)
		{
			setSoulRes(battleTeam.ResourceMgr.GetValue(EWCGResouceType.SOUL)/100);
		}
		else{
			UnityEngine.Debug.LogError("battleTeam == null");
		}
	}
	public void setSoulRes(long _curSoul){
		if(wnd != null){
			// The long is cast to int for display.
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.soulResCount, (int)_curSoul);
		}
	}

	private void _setTriggerEvent(string _eventStr)
	{
		if(null == wnd || wnd.soulResAnim == null) return;
        wnd.soulResAnim.SetTrigger(_eventStr);
	}

	public void disSelectSkill()
	{
		WCGGGUIWndBattleBar.instance.disSelectSkill(lastItem);
	}


	/// <summary>
	/// Returns null for a null item so no stage operation is installed; otherwise the op bar is
	/// pointed at the item before dealSelect sets and returns the operation.
	/// </summary>
	protected override StageOperation _onSelectItem(WCGGGUIWndTeamSkillGridItem _item,bool _isDragSelect){
		if(_item == null){
			return null;
		}
		WCGGGUIWndUseTeamSkillOpBar.instance.setCurrentUseTeamSkillObj(_item);
		
		WCGGGUIWndUseTeamSkillOpBar.instance.showOp();

		WCGGGUIWndUseTeamSkillOpBar.instance.showCancelButton(true);
		return _item.dealSelect(_isDragSelect);
	}
	protected override void _onDeselectItem(WCGGGUIWndTeamSkillGridItem _item){
		if(_item == null){
			return;
		}
		// rollback keeps the selected look while the item is still in building drag mode.
		_item.rollback();
		WCGGGUIWndUseTeamSkillOpBar.instance.setCurrentUseTeamSkillObj(null);
		WCGGGUIWndUseTeamSkillOpBar.instance.hideOp();
	}

	private List<WCGGGUIWndTeamSkillGridItem> _m_lItemList;
	/// <summary>
	/// Scratch field shared by every lookup loop and the drag routers; each call overwrites it, so
	/// it holds only the last item looked at.
	/// </summary>
	private WCGGGUIWndTeamSkillGridItem _m_tTmpItem;

	public void refreshSkillProgress(){
		if(wnd == null){
			return;
		}
		for(int i = 0; i < _m_lItemList.Count; ++i){
			_m_tTmpItem = _m_lItemList[i];
			if (_m_tTmpItem == null){
				continue;
			}
		    _m_tTmpItem.refreshProgress();
		}
		WCGGGUIWndUseTeamSkillOpBar.instance.refreshSkillProgress();
	}


	/// <summary>
	/// Rebuilds one item per skill of this grid's sign type in SkillMgr order. If addItemWnd
	/// returns null the loop stops, leaving later skills without items.
	/// </summary>
	public void initData(){
		clearAll();
		for (int i = 0;i < battleTeam.SkillMgr.Count; i++){ 
			if(battleTeam.SkillMgr[i] != null && battleTeam.SkillMgr[i].SignTpye != SignType){
				continue;
			}
			WCGGGUIWndTeamSkillGridItem _item = addItemWnd();
			if(_item == null){
				return;
			}
			_item.setSkillObj(battleTeam.SkillMgr[i]);
			// Each item's drag end is funnelled through _onDragTeamSkillEnd, so a handler assigned
			// to DragTeamSkillEnd later still receives it.
			_item.DragTeamSkillEnd += _onDragTeamSkillEnd;
			_m_lItemList.Add(_item);
		}

	}

	private void _onDragTeamSkillEnd(Vector2 _vec,WCGGGUIWndTeamSkillGridItem _item)
	{
		if(_m_aDragTeamSkillEnd != null)
		{
			_m_aDragTeamSkillEnd(_vec,_item);
		}
	}

	private void _addTeamSkill(TeamSkillObj _teamSkillObj)
	{
		// Ignores skills of another sign type, and anything arriving before _onWndInitDone has
		// created the list.
		if(_teamSkillObj == null || _m_lItemList == null || wnd == null || wnd.signType != _teamSkillObj.SignTpye) return;
		
		WCGGGUIWndTeamSkillGridItem _item = addItemWnd();
		if(_item == null){
			return;
		}
		_item.setSkillObj(_teamSkillObj);
		_item.DragTeamSkillEnd += _onDragTeamSkillEnd;
		_m_lItemList.Add(_item);
	}
	
	private void _removeTeamSkill(TeamSkillObj _teamSkillObj)
	{	
		if(_teamSkillObj == null || _m_lItemList == null || _teamSkillObj.SkillRef == null|| wnd == null || wnd.signType != _teamSkillObj.SignTpye) return;
		
		for(int i = 0;i< _m_lItemList.Count;++i)
		{
			_m_tTmpItem = _m_lItemList[i];
			if (_m_tTmpItem == null || _m_tTmpItem.SkillObj == null || _m_tTmpItem.SkillObj.SkillRef == null)
			{
				continue;
			}
			if(_m_lItemList[i].SkillObj == _teamSkillObj)
			{
				// The item plays its hide animation and discards itself after the mono's discard
				// time, while the list entry goes at once.
				_m_lItemList[i].setdisCardShow();
				_m_lItemList.Remove(_m_lItemList[i]);
			} 
		}
	}

	public bool isItemInGrid(WCGGGUIWndTeamSkillGridItem _item){
		if(_item == null){
			return false;
		}
		
		for(int i = 0; i < _m_lItemList.Count; ++i){
			_m_tTmpItem = _m_lItemList[i];
			if(_m_tTmpItem == (_item as WCGGGUIWndTeamSkillGridItem)){
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// Linear search comparing skill objects by reference; returns null when no item holds the
	/// skill.
	/// </summary>
	public WCGGGUIWndTeamSkillGridItem getTeamSKillWnd(TeamSkillObj _teamSkillObj)
	{
		if(_teamSkillObj == null){
			return null;
		}
		
		for(int i = 0; i < _m_lItemList.Count; ++i){
			_m_tTmpItem = _m_lItemList[i];
			if(_m_tTmpItem == null){
				continue;
		} 
		if(_m_tTmpItem.SkillObj == _teamSkillObj){
				return _m_tTmpItem;
			}
		}
		return null;
	}



/// <summary>
/// The drag routers below do nothing when no item in this grid holds the given skill.
/// </summary>
public void onDragItem(TeamSkillObj _teamSkillObj,UnityEngine.Vector2 _vec){
	_m_tTmpItem = getTeamSKillWnd(_teamSkillObj);
	if(_m_tTmpItem != null){
		_m_tTmpItem.dargSkill(_vec);
	}
}

public void onBeginDragItem(TeamSkillObj _teamSkillObj,UnityEngine.Vector2 _vec){
	_m_tTmpItem = getTeamSKillWnd(_teamSkillObj);
	if(_m_tTmpItem != null){
		_m_tTmpItem.beginDargSkill(_vec);
	}
}



public void dragEnd(TeamSkillObj _teamSkillObj,UnityEngine.Vector2 _vec){
	_m_tTmpItem = getTeamSKillWnd(_teamSkillObj);
	if(_m_tTmpItem != null){
		_m_tTmpItem.dragEnd(_vec);
	}
}

public void dragFail(TeamSkillObj _teamSkillObj,UnityEngine.Vector2 _vec){
	_m_tTmpItem = getTeamSKillWnd(_teamSkillObj);
	if(_m_tTmpItem != null){
		_m_tTmpItem.dragDailure(_vec);
	}
}

public void refreshViewWithWndType(bool _enable){
	// Scales the whole window to 1 or 0 to show or hide it.
	ALUGUICommon.setUIObjScale(wnd, _enable ? 1 : 0 );
}
}
