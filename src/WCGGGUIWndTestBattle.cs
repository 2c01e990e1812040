/*
 * Runs the test battle window: up to two opponent group panels, a scrolling battle log and buttons
 * that start, pause or clear the battle, open the battle log scene or return to the main stage.
 * _onWndInitDone wraps the mono's group slots and log grid in sub-window objects and wires the
 * buttons. _onShowWnd subscribes to three events of the WCGTestBattleOpMgr singleton and fills the
 * panels by index from its opDataList. _onHideWnd removes the same handlers, so show and hide must
 * stay paired or handlers would pile up. Later data-change events reach a panel by matching its
 * stored op data's team.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using GarvaFen;



public class WCGGGUIWndTestBattle : _AWCGGGUIBasicWnd<WCGGGUIMonoTestBattle>{
	
	/// <summary>
	/// Created eagerly; the instance getter only builds a new one if this field has been set to
	/// null.
	/// </summary>
	private static WCGGGUIWndTestBattle _g_instance = new WCGGGUIWndTestBattle();

	/// <summary>
	/// Filled in the order testBatteGroup1 then testBatteGroup2, skipping slots the mono lacks;
	/// entry i is paired with opDataList[i] in _refreshWindow.
	/// </summary>
	private List<WCGGGUIWndTestBattleGroupItem> battleGroupList;
	/// <summary>
	/// Stays null when the mono has no battleLogGrid, so every use is null-checked.
	/// </summary>
	private WCGGGUIWndTestBattleTextGridListCache _m_wTestBattleTextGrid; 

	protected WCGGGUIWndTestBattle() : base( GarvaFen.EALUIWndLayer.NORMAL ) {
	}

	public static WCGGGUIWndTestBattle instance {
		get {
			if (_g_instance == null) {
				_g_instance = new WCGGGUIWndTestBattle ();
			}
			return _g_instance;
		}
	}

	protected override string _monoAssetPath {
		get { return WCGGGUIMonoTestBattle.assetPath; }
	}

	protected override string _monoObjName {
		get { return WCGGGUIMonoTestBattle.objName; }
	}

	protected override ALResourceCore _resourceCore {
		get { return WCGGameResCore.instance; }
	}

	protected override void _onShowWnd () {

		// Each += here has a matching -= in _onHideWnd.
		WCGSingleton<WCGTestBattleOpMgr>.instance.onOpponentUIGroupOpDataChg += _onOpponentUIGroupOpDataChg;
		WCGSingleton<WCGTestBattleOpMgr>.instance.onUpdateTestBattleLogCount += _onUpdateTestBattleLogCount;
		WCGSingleton<WCGTestBattleOpMgr>.instance.onUpdateOpDataArmsInfo += _onUpdateOpDataArmsInfo;

		if( null != _m_wTestBattleTextGrid ){
			_m_wTestBattleTextGrid.showWnd();
		}
		// Runs after subscribing, so panels bound here can receive later change events.
		_refreshWindow();
	}

	protected override void _onHideWnd(){

		WCGSingleton<WCGTestBattleOpMgr>.instance.onOpponentUIGroupOpDataChg -= _onOpponentUIGroupOpDataChg;
		WCGSingleton<WCGTestBattleOpMgr>.instance.onUpdateTestBattleLogCount -= _onUpdateTestBattleLogCount;
		WCGSingleton<WCGTestBattleOpMgr>.instance.onUpdateOpDataArmsInfo -= _onUpdateOpDataArmsInfo;
	}

	protected override void _onReset () {

		// The panel objects are only reset, not removed, so the same entries are reused on the
		// next show.
		for (int i = 0; i < battleGroupList.Count; ++i) {
			battleGroupList[i].resetWnd();
		}

		if( null != _m_wTestBattleTextGrid ){
			_m_wTestBattleTextGrid.resetWnd();
		}
	}

	protected override void _onDiscard () {

		if (battleGroupList != null) {
			for (int i = 0; i < battleGroupList.Count; ++i) {
				battleGroupList[i].discard();
			}

			battleGroupList.Clear ();
		}


		if( null != _m_wTestBattleTextGrid ){
			_m_wTestBattleTextGrid.discard();
		}
		
		// Clearing the field makes later show, reset and count updates skip the log list until
		// _onWndInitDone builds a new one.
		_m_wTestBattleTextGrid = null;
	
	}

	protected override void _onWndInitDone () {


		if ( null == wnd ) {
			return;
		}

		if (battleGroupList == null) {
			battleGroupList = new List<WCGGGUIWndTestBattleGroupItem> ();
		}

		// Emptied first so a repeated init does not add the same slots twice.
		battleGroupList.Clear ();

		if (null != wnd.testBatteGroup1) {
			battleGroupList.Add (new WCGGGUIWndTestBattleGroupItem (wnd.testBatteGroup1));
		}

		if (null != wnd.testBatteGroup2) {
			battleGroupList.Add (new WCGGGUIWndTestBattleGroupItem (wnd.testBatteGroup2));
		}


		if( null != wnd.battleLogGrid ){
			_m_wTestBattleTextGrid = new WCGGGUIWndTestBattleTextGridListCache( wnd.battleLogGrid );
			// Each log row asks the op manager for its text by row index, so the list only needs a
			// count (see _onUpdateTestBattleLogCount).
			_m_wTestBattleTextGrid.SetTextFunc( 

				WCGSingleton<WCGTestBattleOpMgr>.instance.getBattleLog
				);
		}


		ALUGUICommon.combineBtnClick( wnd.btnStartAll, _onClickStartAllBtn );
		ALUGUICommon.combineBtnClick( wnd.btnPauseAll, _onClickPauseAllBtn );

		ALUGUICommon.combineBtnClick( wnd.btnDeleteAll, _onClickDeleteAll );
		ALUGUICommon.combineBtnClick( wnd.btnBattleInfo, _onClickBattleInfoBtn );

		ALUGUICommon.combineBtnClick( wnd.btnReturn, _onClickReturnBtn );
	}

	private void _refreshWindow(){

		OpponentUIGroupOpData _uiOpData = null;
		WCGGGUIWndTestBattleGroupItem _uiOpWnd = null;

		// Panels are filled by position: with three op data entries and two panels the third entry
		// is skipped, and with one entry the second panel is neither shown nor bound here.
		for (int i = 0; i < WCGSingleton<WCGTestBattleOpMgr>.instance.opDataList.Count; ++i) {
			if (i >= battleGroupList.Count) {
				break;
			}

			_uiOpData = WCGSingleton<WCGTestBattleOpMgr>.instance.opDataList[i];
			_uiOpWnd = battleGroupList[i];
			_uiOpWnd.showWnd();
			_uiOpWnd.setGroupItem (_uiOpData);
		}
	}



	private void _onClickStartAllBtn(GameObject _go){
		_AWCGGStageBattle.instance.BattleMgr.Start ();
	}

	private void _onClickPauseAllBtn(GameObject _go){
		_AWCGGStageBattle.instance.BattleMgr.Pause ();
	}

	private void _onClickDeleteAll(GameObject _go){
		_AWCGGStageBattle.instance.BattleMgr.clearActor ();
	}

	private void _OnClickDeleteModel(GameObject _go){

	}

	//进入战斗窗口。
	private void _onClickBattleInfoBtn(GameObject _go){
		WCGSingleton<WCGGUIAddSceneTestBattleLog>.instance.enterScene ();
	}

	private void _onClickReturnBtn(GameObject _go){

		WCGGStageMain.instance.enterStage();
		// The registered callback enters the main scene's default view.
		WCGGStageMain.instance.regInitDelegate ( () => {
			
			_ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterView(EWCGUIViewType.DEFAULT);
		});
	}

	/// <summary>
	/// Only rebinds panels already holding op data with the same team; a panel that was never bound
	/// is skipped, so this event cannot bind a new one.
	/// </summary>
	private void _onOpponentUIGroupOpDataChg( OpponentUIGroupOpData _opData ){
		if (null == _opData) {
			return;
		}

		WCGGGUIWndTestBattleGroupItem _opWnd = null;
		for (int i=0; i < battleGroupList.Count; ++i) {
			_opWnd = battleGroupList[i];

			if (null == _opWnd || null == _opWnd.opData) {
				continue;
			}

			if (_opWnd.opData.team == _opData.team) {
				_opWnd.setGroupItem (_opData);
			}
		}
	}

	/// <summary>
	/// Only the row count changes; the rows fetch their text through the function set in
	/// _onWndInitDone.
	/// </summary>
	private void _onUpdateTestBattleLogCount( int _logCount ){

		if( null != _m_wTestBattleTextGrid ){
			_m_wTestBattleTextGrid.setItemCount( _logCount );
		}
	}

	/// <summary>
	/// Same team matching as _onOpponentUIGroupOpDataChg, but only the panel's arms info list is
	/// refreshed.
	/// </summary>
	private void _onUpdateOpDataArmsInfo( OpponentUIGroupOpData _opData ){

		if( null == _opData ){
			return;
		}

		WCGGGUIWndTestBattleGroupItem _opWnd = null;
		for (int i=0; i < battleGroupList.Count; ++i) {
			_opWnd = battleGroupList[i];
			
			if (null == _opWnd || null == _opWnd.opData) {
				continue;
			}
			
			if (_opWnd.opData.team == _opData.team) {

				_opWnd.setArmsInfo( _opData );
			}
		}
	}
}
