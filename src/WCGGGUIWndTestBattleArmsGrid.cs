/*
 * Lists the actors of one race as cards in a grid and reports clicks. SetActorRefObjList builds an
 * info entry for each actor of that race flagged test_is_battle, all loading textures into one
 * shared resource container, then sets the item count. The base grid then calls _refreshItemwnd
 * for each row, which reads the entry at that index and loads its texture. Clicks forward the
 * item's actorRef and cardLevel to onClickActor.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GarvaFen;


public class WCGGGUIWndTestBattleArmsGrid : _AWCGGGUIBasicGridSubWnd<
WCGGGUIMonoCommonActorItem,
WCGGGUIMonoTestBattleArmsGrid,
WCGGGUIWndCommonActorGridItem> {

	/// <summary>
	/// Race currently listed; reset and discard set it to 0 so any positive race id reloads
	/// afterwards.
	/// </summary>
	private Int64 _m_iSelectRaceId;
	private List<WCGGGUIWndCommonActorGridItemActorInfo> _m_lActorInfoList;
	
	//魔卡对象集合的资源容器。
	private ALResObjListContainer _m_rcResContainer;

	private Action<WCGActorRefObj, int> _m_dOnClickActor;
	
	public WCGGGUIWndTestBattleArmsGrid( 
		WCGGGUIMonoTestBattleArmsGrid _wnd ) : base( _wnd ){
		
		_m_dOnClickActor = null;

		// One container for the grid's lifetime; _clearAllActor discards it on each reload.
		_m_rcResContainer = new ALResObjListContainer();
	}

	public Action<WCGActorRefObj, int> onClickActor { 
		get{ return _m_dOnClickActor; }
		set{ _m_dOnClickActor = value; }
	}

	protected override WCGGGUIWndCommonActorGridItem _createItemWnd( WCGGGUIMonoCommonActorItem _itemMono ){
		WCGGGUIWndCommonActorGridItem _itemWnd = new WCGGGUIWndCommonActorGridItem(_itemMono);
		_itemWnd.clickDelegate += _OnClickActorGridItem;

		return _itemWnd;
	}

	protected override void _onDiscard(){
		_clearAllActor();
		_m_iSelectRaceId = 0;
		_m_dOnClickActor = null;
	}
	
	protected override void _onHideWnd(){
	}
	
	protected override void _onReset(){
		_clearAllActor();
		_m_iSelectRaceId = 0;
		_m_dOnClickActor = null;
	}
	
	protected override void _onShowWnd(){
	}
	
	protected override void _onWndInitDone(){
		_m_lActorInfoList = new List<WCGGGUIWndCommonActorGridItemActorInfo>();
	}
	
	protected override void _refreshItemwnd( WCGGGUIWndCommonActorGridItem _itemWnd, int _itemIdx ){
	
		if( null == _m_lActorInfoList ){
			return;
		}

		// Sorted by sortByRefId on every row refresh, so row index i shows the i-th entry in that
		// order.
		_m_lActorInfoList.Sort( WCGGGUIWndCommonActorGridItemActorInfo.sortByRefId );
		// Rows past the list end get an empty card instead of being skipped.
		if( _itemIdx >= _m_lActorInfoList.Count ){

			_itemWnd.setActorRef( null, null, false );
			return;
		}

		WCGGGUIWndCommonActorGridItemActorInfo _actorInfo = _m_lActorInfoList[_itemIdx];
		_actorInfo.loadTexture();
		
		_itemWnd.setActorRef( _actorInfo.CardInfo, null, false );
	}

	public void SetActorRefObjList( long _raceId ){
		
		// Asking for the race already listed returns early, without rebuilding or refreshing.
		if( _m_iSelectRaceId == _raceId ){
			return;
		}
		
		_m_iSelectRaceId = _raceId;
		_clearAllActor();

		List<WCGActorRefObj> _actorRefObjList = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.makeNewAllRefList();

		// Drops every actor of another race or without test_is_battle; asking for race 3 keeps
		// only actors with raceId 3 and the flag set.
		_actorRefObjList.RemoveAll( delegate( WCGActorRefObj _actor ){
			return _actor.raceId != _raceId || !_actor.test_is_battle;
		} );
		
		for( int i = 0; i < _actorRefObjList.Count; ++i ){

			if( _actorRefObjList[i] == null ){
				continue;
			}

			// Rebuilt lazily because _clearAllActor sets the list to null.
			if( ( null == _m_lActorInfoList) ){
				_m_lActorInfoList = new List<WCGGGUIWndCommonActorGridItemActorInfo>();
			}

			// Cards are always built at level 1 here.
			_m_lActorInfoList.Add( 
				new WCGGGUIWndCommonActorGridItemActorInfo( 
					new WCGCardInfo( 
						_actorRefObjList[i], 
						1 ), 
				_m_rcResContainer ) );
		} 
		
		_refreshAllItem();
	}

	private void _refreshAllItem(){
		if( null == _m_lActorInfoList ){
			setItemCount( 0 );
		}else{
			setItemCount( _m_lActorInfoList.Count );
		}
	}

	protected void _clearAllActor(){
		if(null == _m_lActorInfoList){
			return;
		}

		// The shared container is discarded before the entries that loaded into it.
		_m_rcResContainer.discard();

		WCGGGUIWndCommonActorGridItemActorInfo _actorInfo = null;
		for( int i = 0; i < _m_lActorInfoList.Count; ++i ){
			_actorInfo = _m_lActorInfoList[i];
			if( null == _actorInfo ){
				continue;
			}

			_actorInfo.discard();
		}

		_m_lActorInfoList.Clear();
		_m_lActorInfoList = null;
	}
	
	
	
	private void _OnClickActorGridItem( WCGGGUIWndCommonActorGridItem _actorGridItem ){

		if( null == _actorGridItem ){
			return;
		}

		if ( null != _m_dOnClickActor ) {
			// Passes the item's own cardLevel; the arms window ignores it.
			_m_dOnClickActor( _actorGridItem.actorRef, _actorGridItem.cardLevel );
		}
	}
}
