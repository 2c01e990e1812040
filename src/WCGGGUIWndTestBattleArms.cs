/*
 * Lets the user pick the actor for the op data the WCGTestBattleOpMgr currently holds, through
 * race tabs and a grid of that race's actors. Choosing a tab highlights it and writes its race id
 * into the current op data; the manager's op data change event then refills the grid through
 * SetActorRefObjList. Clicking an actor in the grid resets the op data's toggle state, sets the
 * actor at g_TestBattleActorLevel and quits the arms scene. The event subscription made on show is
 * removed on hide.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using GarvaFen;




public class WCGGGUIWndTestBattleArms : _AWCGGGUIBasicWnd<WCGGGUIMonoTestBattleArms> {
	/// <summary>
	/// Public so WCGTestBattleLevelSettingMono can overwrite it; _onClickArmsItem passes this value
	/// rather than the level the grid reports.
	/// </summary>
	public int g_TestBattleActorLevel = 1;//设置测试战斗卡牌的默认等级。
	
	private static WCGGGUIWndTestBattleArms _g_instance = new WCGGGUIWndTestBattleArms();
	
	private List<WCGGGUIWndCommonRaceTabItem> _m_lRaceTabList;
	/// <summary>
	/// Exposed through ClickActorItem and cleared on both reset and discard.
	/// </summary>
	private Action<WCGActorRefObj, WCGActorLevel> _m_dClickActorItem;
	/// <summary>
	/// The highlighted tab; comparing against it makes a repeat click on the same tab do nothing.
	/// </summary>
	private WCGGGUIWndCommonRaceTabItem _m_wCurrentSelectRace;

	private WCGGGUIWndTestBattleArmsGrid _m_wTestBattleArmsGrid;
	
	protected WCGGGUIWndTestBattleArms() : base(EALUIWndLayer.TOP) {
		_m_dClickActorItem = null;
	}

	public static WCGGGUIWndTestBattleArms instance {
		get { 
			if (_g_instance == null) {
				_g_instance = new WCGGGUIWndTestBattleArms ();
			}
			
			return _g_instance; 
		}
	}

	public Action<WCGActorRefObj,WCGActorLevel> ClickActorItem { 
		get { return _m_dClickActorItem; } 
		set { _m_dClickActorItem = value; } 
	}

	protected override string _monoAssetPath {
		get { return WCGGGUIMonoTestBattleArms.assetPath; }
	}
	
	protected override string _monoObjName {
		get { return WCGGGUIMonoTestBattleArms.objName; }
	}
	
	protected override ALResourceCore _resourceCore {
		get { return WCGGameResCore.instance; }
	}

	protected override void _onShowWnd(){

		WCGSingleton<WCGTestBattleOpMgr>.instance.onOpponentUIGroupOpDataChg += _onOpponentUIGroupOpDataChg;

		if( null != _m_wTestBattleArmsGrid ){
			_m_wTestBattleArmsGrid.showWnd();
		}
		
		OpponentUIGroupOpData _uiGroupOpData = WCGSingleton<WCGTestBattleOpMgr>.instance.CurrentOpData;
		if( null == _uiGroupOpData ){
			return;
		}

		// With a race already chosen, highlight its tab and fill the grid directly; the grid skips
		// the reload if that race is already listed.
		if( _uiGroupOpData.raceId > 0 ){
			setActorRefObjList( _uiGroupOpData.raceId );

			if( null != _m_wTestBattleArmsGrid ){
				_m_wTestBattleArmsGrid.SetActorRefObjList( _uiGroupOpData.raceId );
			}
		}else{
			// With no race yet (raceId 0 or less), the first tab is clicked, which records its
			// race id through the op manager.
			if( _m_lRaceTabList.Count > 0 ){
				_m_lRaceTabList[0].clickSelectButton();
			}
		}
	}//_onShowWnd****

	protected override void _onHideWnd(){
		
		WCGSingleton<WCGTestBattleOpMgr>.instance.onOpponentUIGroupOpDataChg -= _onOpponentUIGroupOpDataChg;

	}

	protected override void _onReset(){
		
		if( null != _m_wTestBattleArmsGrid ){
			_m_wTestBattleArmsGrid.resetWnd();
		}

		if (_m_lRaceTabList != null) {
			WCGGGUIWndCommonRaceTabItem _raceTab = null;
			for(int i = 0; i < _m_lRaceTabList.Count; ++ i){
				_raceTab = _m_lRaceTabList[i];

				if( null == _raceTab ){
					continue;
				}

				_raceTab.resetWnd();
			}
		}

		// Forgetting the selection means the next tab click, even on the formerly selected tab, is
		// handled in full.
		_m_wCurrentSelectRace = null;
		_m_dClickActorItem = null;

	}//_onReset****

	protected override void _onDiscard(){

		if( null != _m_wTestBattleArmsGrid ){
			_m_wTestBattleArmsGrid.discard();
		}
		_m_wTestBattleArmsGrid = null;


		if( null != _m_lRaceTabList ){
			WCGGGUIWndCommonRaceTabItem _raceTab = null;
			for(int i = 0; i < _m_lRaceTabList.Count; ++ i){
				_raceTab = _m_lRaceTabList[i];

				if( null == _raceTab ){
					continue;
				}
				
				_raceTab.discard();
			}
		}
		if( null != _m_lRaceTabList ){
			_m_lRaceTabList.Clear();
		}
		_m_lRaceTabList = null;

		_m_wCurrentSelectRace = null;
		_m_dClickActorItem = null;

	}//_onDiscard****

	protected override void _onWndInitDone(){

		if (null == wnd)
		{
			return;
		}
		
		if( null != wnd.armsGrid ){
			_m_wTestBattleArmsGrid = new WCGGGUIWndTestBattleArmsGrid( wnd.armsGrid );
		}

		if( null != _m_wTestBattleArmsGrid ){
			// The grid reports clicks with an actor and an int level; this window ignores that
			// level.
			_m_wTestBattleArmsGrid.onClickActor = _onClickArmsItem;
		}

		if( null == _m_lRaceTabList ){
			_m_lRaceTabList = new List<WCGGGUIWndCommonRaceTabItem>();
		}
		if (wnd.raceTabList != null) {
			WCGGGUIMonoCommonRaceTabItem _raceTab = null;
			for( int i = 0; i < wnd.raceTabList.Count; ++ i ){
				_raceTab = wnd.raceTabList[i];
				if (null == _raceTab) {
					continue;
				}

				WCGGGUIWndCommonRaceTabItem _raceTabWnd = new WCGGGUIWndCommonRaceTabItem(_raceTab);
				_m_lRaceTabList.Add(_raceTabWnd);
				
				// Tabs report clicks to _onClickSelectRaceTableItem, the same path
				// setActorRefObjList uses.
				_raceTabWnd.clickDelegate += _onClickSelectRaceTableItem;
			}//for i
			
			_m_wCurrentSelectRace = null;
		}//if
	}//_onWndInitDone****

	/// <summary>
	/// Linear search by each tab's mono raceId; when no tab matches, the selection is left
	/// unchanged.
	/// </summary>
	public void setActorRefObjList( long _raceID ){

		WCGGGUIWndCommonRaceTabItem _raceTab = null;
		for(int i = 0; i < _m_lRaceTabList.Count; ++ i){
			_raceTab = _m_lRaceTabList[i];

			if( null == _raceTab ){
				continue;
			}

			if( _raceID == _raceTab.wnd.raceId ){
				_onClickSelectRaceTableItem( _raceTab );
				return;
			}
		}
	}

	public void _onClickSelectRaceTableItem( WCGGGUIWndCommonRaceTabItem _tabItem ){
		
		// Ignores null and the already-selected tab, so setRaceId is not sent again for the same
		// choice.
		if( null == _tabItem || _m_wCurrentSelectRace == _tabItem ){
			return;
		}
		
		if( _m_wCurrentSelectRace != null ){
			_m_wCurrentSelectRace.setSelected( false );
		}
		
		_m_wCurrentSelectRace = _tabItem;
		_m_wCurrentSelectRace.setSelected( true );


		// The race id goes onto whichever op data the manager holds as current, the one set by the
		// group panel that opened this scene.
		WCGSingleton<WCGTestBattleOpMgr>.instance.setRaceId(WCGSingleton<WCGTestBattleOpMgr>.instance.CurrentOpData, _m_wCurrentSelectRace.wnd.raceId);
	}//_onClickSelectRaceTableItem****


	private void _onClickArmsItem( WCGActorRefObj _actorRefObj, int _level ){

		OpponentUIGroupOpData _uiGroupOpData = WCGSingleton<WCGTestBattleOpMgr>.instance.CurrentOpData;
		if (_uiGroupOpData == null) {
			return;
		}

		// Toggle state is reset before the actor is set, so a new actor starts from the manager's
		// initial toggle state.
		WCGSingleton<WCGTestBattleOpMgr>.instance.initTgeState(_uiGroupOpData);
		WCGSingleton<WCGTestBattleOpMgr>.instance.setActor(_uiGroupOpData, _actorRefObj, g_TestBattleActorLevel);
		
		WCGGUIAddSceneTestBattleArms.instance.quitScene();
	}//_onClickArmsItem****

	private void _onOpponentUIGroupOpDataChg( OpponentUIGroupOpData _opData ){

		if( null == _opData ){
			return;
		}

		// Only a positive race id refills the grid; the grid itself skips a race it already shows.
		if( _opData.raceId > 0 && null != _m_wTestBattleArmsGrid ){
			_m_wTestBattleArmsGrid.SetActorRefObjList( _opData.raceId );
		}
	}
}
