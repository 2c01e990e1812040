/*
 * Builds the summary panel of a record row: id, both scores, left time, result marker, a room-type
 * badge and three buttons. Badges are sub-prefabs loaded from asset info that the mono supplies
 * per room type. Each badge is kept in a list and matched by room type, so a row that meets a type
 * again shows the existing badge instead of loading a new one. Every setRecordInfo first hides all
 * badges, then shows or loads the one for the new room type. Replay asks the record manager for
 * the record's detail only when data versions match, and view detail queues a detail UI node.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

//-------------------------------------------
public class WCGGGUIRoomTypeShowSubPrefab : _ATALSubPrefabObj< ALBasicSubPrefabMono > 
{
	public WCGGGUIRoomTypeShowSubPrefab ( WCGCommonAssetPathInfo _assetPathInfo, Transform _parent, EWCGRoomType _valueFixType )
		: base( _parent )
	{
		_m_sAssetPath = _assetPathInfo.assetPath;
		_m_sObjName = _assetPathInfo.wndObjName;
		_m_eRoomType = _valueFixType;
	}
	
	public EWCGRoomType roomShowType { get { return _m_eRoomType; } }
	
	protected override string _monoAssetPath	{ get{ return _m_sAssetPath; } }
	protected override string _monoObjName		{ get{ return _m_sObjName; } }
	protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	
	protected override void _onDiscard()
	{		
	}
	
	protected override void _onHide()
	{
	}
	
	protected override void _onShow()
	{
	}
	
	protected override void _onInitDone()
	{
	}
	
	private string				_m_sAssetPath;	
	private string				_m_sObjName;
	private EWCGRoomType		_m_eRoomType;
}
//-------------------------------------------
public class WCGGGUIWndRecordBase : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoRecordBase >
{
	private BattleRecordInfo				_m_RecordInfo;
	/// <summary>
	/// Only the badge most recently created by setRecordInfo; a badge found in the list does not
	/// replace it.
	/// </summary>
	private WCGGGUIRoomTypeShowSubPrefab	_m_wRoomTypeShowPrefab;
	/// <summary>
	/// Badge cache. New entries are added only when _getPrefabWithRoomType finds no match, which
	/// keeps at most one badge per room type.
	/// </summary>
	public List< WCGGGUIRoomTypeShowSubPrefab > _m_lTypeShowPrefabList;
	public WCGGGUIWndRecordBase( WCGGGUIMonoRecordBase _wnd )
		: base( _wnd )
	{
	}
	
	protected override void _onShowWnd()
	{
	}
	
	protected override void _onHideWnd()
	{
	}
	
	/// <summary>
	/// Only the last created badge is discarded; it is also taken out of the list, so a later
	/// lookup loads a new one.
	/// </summary>
	protected override void _onReset()
	{
		if ( _m_wRoomTypeShowPrefab != null)
		{
			if ( _m_lTypeShowPrefabList != null )
			{
				_m_lTypeShowPrefabList.Remove( _m_wRoomTypeShowPrefab );
			}
			_m_wRoomTypeShowPrefab.discard();
		}
		_m_wRoomTypeShowPrefab = null;
	}
	
	protected override void _onDiscard()
	{
		if ( _m_wRoomTypeShowPrefab != null )
		{
			_m_wRoomTypeShowPrefab.discard();
		}
		_m_wRoomTypeShowPrefab = null;

		if ( _m_lTypeShowPrefabList != null )
		{
			WCGGGUIRoomTypeShowSubPrefab prefab = null;
			for ( int i = 0; i < _m_lTypeShowPrefabList.Count; i++ )
			{
				prefab = _m_lTypeShowPrefabList[ i ];
				if ( prefab == null )
				{
					continue;
				}
				prefab.discard();
			}
			_m_lTypeShowPrefabList.Clear();
		}
		_m_lTypeShowPrefabList = null;
	}
	
	protected override void _onWndInitDone()
	{
		if ( null == wnd )
		{
			return;
		}
		ALUGUICommon.combineBtnClick( wnd.btnExport, _onClickExportBtn );
		ALUGUICommon.combineBtnClick( wnd.btnReplay, _onClickReplayBtn );
		ALUGUICommon.combineBtnClick( wnd.btnViewDetail, _onClickViewDetailBtn );

		// Until init runs the cache is null, so _hideAllRoomTypePrefab and _getPrefabWithRoomType
		// do nothing.
		_m_lTypeShowPrefabList = new List< WCGGGUIRoomTypeShowSubPrefab >();
	}
	
	public void setRecordInfo( BattleRecordInfo _record )
	{
		if ( null == wnd || null == _record )
		{
			return;
		}

		_m_RecordInfo = _record;
		ALUGUICommon.setLabelTxt( wnd.txtRecordId, _record.id );

		if ( null != _record.selfCamp )
		{
			ALUGUICommon.setLabelTxt( wnd.txtSelfScore, _record.selfCamp.score );
		}

		if ( null != _record.enemyCamp )
		{
			ALUGUICommon.setLabelTxt( wnd.txtEnemyScore, _record.enemyCamp.score );
		}

		ALUGUICommon.setLabelTxt( wnd.txtleftTime, WCGSingleton< WCGCharacterDetermineMgr >.instance.showTranfromTime( _record.leftTime ) );
		// The view-detail button is hidden for one-versus-one records and shown for the two larger
		// types.
		if ( EWCGLiveCompetitionType.ONE_TO_ONE == _record.type )
		{
			ALUGUICommon.setUIObjScale( wnd.rectViewDetail, 0.0f );
		}
		else if ( EWCGLiveCompetitionType.TWO_TO_TWO == _record.type )
		{
			ALUGUICommon.setUIObjScale( wnd.rectViewDetail, 1.0f );
		}
		else if ( EWCGLiveCompetitionType.THREE_TO_THREE == _record.type )
		{
			ALUGUICommon.setUIObjScale( wnd.rectViewDetail, 1.0f );
		}

		// Every badge is hidden before one is chosen, so at most one stays visible.
		_hideAllRoomTypePrefab();
		WCGGGUIRoomTypeShowSubPrefab prefab = _getPrefabWithRoomType( _m_RecordInfo.roomType );
		if ( null == prefab )
		{
			// With no cached badge, the mono's asset info for the room type decides; without that
			// info no badge is shown.
			WCGCommonAssetPathInfo assetInfo = wnd.getRoomTypeAssetPathInfo( _m_RecordInfo.roomType );
			if ( null != assetInfo )
			{
				_m_wRoomTypeShowPrefab = new WCGGGUIRoomTypeShowSubPrefab( assetInfo, wnd.parentForRoomTypeShow, _m_RecordInfo.roomType );
				_m_lTypeShowPrefabList.Add( _m_wRoomTypeShowPrefab );
				// Loading finishes through the callback, and the badge is shown only once it has
				// loaded.
				_m_wRoomTypeShowPrefab.load(()=>
					{
						_m_wRoomTypeShowPrefab.show();
					});
			}
		}
		else
		{
			prefab.show();
		}
		// Observer flag wins: only the observer marker shows. Otherwise only the marker matching
		// the result gets scale 1, e.g. LOSE shows rectFail; a result outside WIN, LOSE and DRAW
		// shows none.
		_setResult( _record.eResult, _record.isOb );
	}

	private void _hideAllRoomTypePrefab()
	{
		if ( _m_lTypeShowPrefabList == null )
		{
			return;
		}
		
		WCGGGUIRoomTypeShowSubPrefab prefab = null;
		for ( int i = 0; i < _m_lTypeShowPrefabList.Count; i++ )
		{
			prefab = _m_lTypeShowPrefabList[ i ];
			if ( prefab == null )
			{
				continue;
			}
			prefab.hide();
		}
	}
	
	private WCGGGUIRoomTypeShowSubPrefab _getPrefabWithRoomType( EWCGRoomType _roomType )
	{
		if ( _m_lTypeShowPrefabList == null )
		{
			return null;
		}
		
		WCGGGUIRoomTypeShowSubPrefab prefab = null;
		for ( int i = 0; i < _m_lTypeShowPrefabList.Count; i++ )
		{
			prefab = _m_lTypeShowPrefabList[ i ];
			if ( prefab == null )
			{
				continue;
			}
			if ( prefab.roomShowType == _roomType )
			{
				return prefab;
			}
		}
		return null;
	}

	private void _setResult( EWCGBattleResult _eResult, bool _isOb )
	{
		if ( _isOb )
		{
			ALUGUICommon.setUIObjScale( wnd.rectOb, 1.0f );
			ALUGUICommon.setUIObjScale( wnd.rectSuccess, 0.0f );
			ALUGUICommon.setUIObjScale( wnd.rectFail, 0.0f );
			ALUGUICommon.setUIObjScale( wnd.rectDraw, 0.0f );
		}
		else
		{
			ALUGUICommon.setUIObjScale( wnd.rectOb, 0.0f );
			ALUGUICommon.setUIObjScale( wnd.rectSuccess, EWCGBattleResult.WIN == _eResult? 1.0f : 0.0f );
			ALUGUICommon.setUIObjScale( wnd.rectFail, EWCGBattleResult.LOSE == _eResult? 1.0f : 0.0f );
			ALUGUICommon.setUIObjScale( wnd.rectDraw, EWCGBattleResult.DRAW == _eResult? 1.0f : 0.0f );
		}
	}
	
	private void _onClickExportBtn( GameObject _go )
	{
		if ( null == _m_RecordInfo )
		{
			return;
		}
	}

	private void _onClickReplayBtn( GameObject _go )
	{
		if ( null == _m_RecordInfo )
		{
			return;
		}

		// A record from another battle-data version cannot be replayed; a localised centre tip is
		// shown instead of sending the request.
		if ( _m_RecordInfo.battleDataVersionNum != WCGSingleton< WCGRefCoreMgr >.instance.general.battle_data_version_num )
		{
			WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton< WCGTextTranslate >.instance.getLanguage( "#*battle_data_not_match" ) );
			return;
		}
		// Sends only the record id; the detail itself comes from the record manager.
		WCGSingleton< WCGBattleRecordMgr >.instance.reqBattleRecordDetail( _m_RecordInfo.id );
	}

	private void _onClickViewDetailBtn( GameObject _go )
	{
		if ( null == _m_RecordInfo )
		{
			return;
		}
		// Opens the detail view by queuing a UI node that carries the current record.
		WCGSingleton< WCGGUIQueueMgr >.instance.AddNode( new WCGGUIAddQueueRecordDetailNode( _m_RecordInfo ) );
	}
}
