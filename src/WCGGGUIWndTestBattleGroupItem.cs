/*
 * Drives one side's panel in the test battle window: an actor slot, a set of toggles and a list of
 * arms info lines. setGroupItem binds an op data object, showing its actor card, preloading the
 * actor through the team's battle manager and copying its toggle states onto the toggles.
 * setArmsInfo fills the info list from the op data's lines. Clicking the actor slot or a toggle
 * first makes this panel's op data the op manager's current one, then opens the arms scene or asks
 * the manager to change the toggle.
 */
using System;
using System.Collections.Generic;

using GarvaFen;
using UnityEngine;

public class WCGGGUIWndTestBattleGroupItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTestBatteGroupItem> {
	
	private WCGGGUIWndCommonActorSubWnd _m_wActor;

	private List<WCGGGUIWndTestBattleToggle> _m_wTgeWndList;

	/// <summary>
	/// Null until setGroupItem; the parent window's event handlers skip panels whose op data is
	/// null.
	/// </summary>
	private OpponentUIGroupOpData _m_opOpData = null;

	private WCGGGUIWndTestBattleTextGridListCache _m_wGroupArmsInfoGrid;
	
	public WCGGGUIWndTestBattleGroupItem( 
		WCGGGUIMonoTestBatteGroupItem _wnd ) : 
		base(_wnd){
			
	}

	public OpponentUIGroupOpData opData {
		get { return _m_opOpData; }
	}

	protected override void _onDiscard(){

		if( null != _m_wGroupArmsInfoGrid ){
			_m_wGroupArmsInfoGrid.discard();
		}

		_m_wGroupArmsInfoGrid = null;
	

		if( null != _m_wActor ){
			_m_wActor.discard();
		}

		_m_wActor = null;
	}
	
	protected override void _onHideWnd(){
	}
	
	protected override void _onReset(){

		if( null != _m_wGroupArmsInfoGrid ){
			_m_wGroupArmsInfoGrid.resetWnd();
		}

		if( null != _m_wActor ){
			_m_wActor.resetWnd();
		}
	}
	
	protected override void _onShowWnd(){

		if( null != _m_wActor ){
			_m_wActor.showWnd();
		}

		if( null != _m_wGroupArmsInfoGrid ){
			_m_wGroupArmsInfoGrid.showWnd();
			// The list is emptied on every show; its lines return only through setArmsInfo.
			_m_wGroupArmsInfoGrid.clearAll();
		}
	}
	
	protected override void _onWndInitDone(){

		if( null == wnd ){
			return;
		}

		if( null != wnd.actorItem ){
			_m_wActor = new WCGGGUIWndCommonActorSubWnd( wnd.actorItem );
			// Clicking the actor slot opens the arms selection for this panel's op data.
			_m_wActor.ClickDelegate = _openTestBattleArmsList;
		}

		_m_wTgeWndList = new List<WCGGGUIWndTestBattleToggle>();

		if (null != wnd.monoTgeList) {

			WCGGGUIWndTestBattleToggle _tgeWnd = null;

			WCGGUITestBattleToggleItem _tgeItem = null;
			for (int i = 0; i < wnd.monoTgeList.Count; ++i) {

				_tgeItem = wnd.monoTgeList[i];

				if( null == _tgeItem || null == _tgeItem.monoTge ){
					continue;
				}

				_tgeWnd = new WCGGGUIWndTestBattleToggle (_tgeItem.monoTge, _tgeItem.toggleType );
				// Toggles start unselected; setGroupItem later copies the real states from the op
				// data.
				_tgeWnd.setSelected (false);

				_tgeWnd.onClickToggle += _onClickTestBattleToggle;
				_m_wTgeWndList.Add (_tgeWnd);
			}
		}

		if( null != wnd.armsInfoGrid ){
			_m_wGroupArmsInfoGrid = new WCGGGUIWndTestBattleTextGridListCache( wnd.armsInfoGrid );
		}
	}

	
	public void setGroupItem( OpponentUIGroupOpData _opData ){

		// Stored even when null, so passing null unbinds the panel without touching its card or
		// toggles.
		_m_opOpData = _opData;

		if (null == _m_opOpData) {
			return;
		}

		// The card and the preload both need a team and an actor.
		if (null != _m_opOpData.team && null != _m_opOpData.actorRef) {
			_m_wActor.setCardInfo (new WCGCardInfo (_m_opOpData.actorRef, 1), null, false);

			_opData.team.BattleMgr.PreloadMgr.LoadActor( _m_opOpData.actorRef, _m_opOpData.level, _m_opOpData.actorLevel, null, null );
		}

		WCGGGUIWndTestBattleToggle _tge = null;
		bool _isSelect = false;
		for (int i = 0; i < _m_wTgeWndList.Count; ++i) {
			_tge = _m_wTgeWndList[i];

			if (null == _tge) {
				continue;
			}

			// Toggle display only follows the op data; changes go through the op manager in
			// _onClickTestBattleToggle.
			_isSelect = _m_opOpData.getTgeState (_tge.toggleType);
			_tge.setSelected (_isSelect);
		}
	}


	public void setArmsInfo( OpponentUIGroupOpData _opData ){
		if( null == _opData ){
			return;
		}

		if( null != _m_wGroupArmsInfoGrid ){
			// Rows read their text by index from this side's arms info lines as they stand now.
			List<string> _infoList = _opData.actorInfoList;
			_m_wGroupArmsInfoGrid.SetTextFunc( _idx => _infoList[_idx] );
			_m_wGroupArmsInfoGrid.setItemCount( _infoList.Count );
		}
	}

	private void _openTestBattleArmsList( WCGGGUIWndCommonActorSubWnd _go){
		if (null == _go || null == _m_opOpData) {
			return;
		}

		// Must precede enterScene: the arms window reads this op data as CurrentOpData when it
		// shows.
		WCGSingleton<WCGTestBattleOpMgr>.instance.setCurrentOpDataObj (_m_opOpData);

		WCGGUIAddSceneTestBattleArms.instance.enterScene();
	}

	private void _onClickTestBattleToggle( EWCGTestBattleToggle _toggleType ){

		// Makes this side current first so the manager and the input listener act on this op data.
		WCGSingleton<WCGTestBattleOpMgr>.instance.setCurrentOpDataObj (_m_opOpData);

		// Infinite HP and battle mode have their own manager calls; every other toggle type goes
		// through toggleBattleTgeState.
		if (_toggleType == EWCGTestBattleToggle.INFINITE_HP) {

			WCGSingleton<WCGTestBattleOpMgr>.instance.toggleHpInfinite (_m_opOpData);
		}
		else if (_toggleType == EWCGTestBattleToggle.BATTLE_MODE) {
			WCGSingleton<WCGTestBattleOpMgr>.instance.toggleBattleMode(_m_opOpData);
		}
		else{
			WCGSingleton<WCGTestBattleOpMgr>.instance.toggleBattleTgeState( _m_opOpData, _toggleType );
		}
	}
}
