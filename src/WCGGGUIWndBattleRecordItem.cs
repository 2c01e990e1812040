/*
 * Fills one row of the record list. Init wraps whichever child monos the prefab has: a summary
 * panel and one opponents panel for each match size. setBattleRecordItem then fills the summary,
 * flags a battle-data version mismatch and scales the panel for the record's type to 1 and the
 * other two to 0, feeding it both camps. Discard releases every sub-window and the stored record.
 */
using UnityEngine;
using GarvaFen;

//-------------------------------------------
public class WCGGGUIWndBattleRecordItem : _AWCGGGUIBasicGridItemWnd< WCGGGUIMonoBattleRecordItem >
{
	/// <summary>
	/// Last non-null record given; a null call keeps it.
	/// </summary>
	private BattleRecordInfo				_m_RecordInfo = null;
	private WCGGGUIWndRecordBase			_m_wRecordBase = null;
	private WCGGGUIWndOneToOneOpponens 		_m_wOneToOneItem = null;
	private WCGGGUIWndTwoToTwoOpponens		_m_wTwoToTwoItem = null;
	/// <summary>
	/// The three-versus-three panel reuses the two-versus-two wrapper type.
	/// </summary>
	private WCGGGUIWndTwoToTwoOpponens		_m_wThreeToThreeItem = null;

	public WCGGGUIWndBattleRecordItem( WCGGGUIMonoBattleRecordItem _wnd )
		:base( _wnd )
	{
	}

	public BattleRecordInfo recordInfo
	{
		get { return _m_RecordInfo; }
	}
	
	protected override void _onShowWnd()
	{
	}
	
	protected override void _onHideWnd() 
	{
	}
	
	protected override void _onReset()
	{
	}
	
	protected override void _onDiscard()
	{
		if ( null != _m_wRecordBase )
		{
			_m_wRecordBase.discard();
		}
		_m_wRecordBase = null;

		if ( null != _m_wOneToOneItem )
		{
			_m_wOneToOneItem.discard();
		}
		_m_wOneToOneItem = null;

		if ( null != _m_wTwoToTwoItem )
		{
			_m_wTwoToTwoItem.discard();
		}
		_m_wTwoToTwoItem = null;

		if ( null != _m_wThreeToThreeItem )
		{
			_m_wThreeToThreeItem.discard();
		}
		_m_wThreeToThreeItem = null;

		_m_RecordInfo = null;
	}
	
	protected override void _onWndInitDone()
	{
		if ( null == wnd )
		{
			return;
		}

		if ( wnd.monoOneToOne != null )
		{
			_m_wOneToOneItem = new WCGGGUIWndOneToOneOpponens( wnd.monoOneToOne );
			_m_wOneToOneItem.showWnd();
		}

		if ( wnd.monoTWoToTwo != null )
		{
			_m_wTwoToTwoItem = new WCGGGUIWndTwoToTwoOpponens( wnd.monoTWoToTwo );
			_m_wTwoToTwoItem.showWnd();
		}

		if ( wnd.monoThreeToThree != null )
		{
			_m_wThreeToThreeItem = new WCGGGUIWndTwoToTwoOpponens( wnd.monoThreeToThree );
			_m_wThreeToThreeItem.showWnd();
		}

		if ( wnd.monoRecordBase != null )
		{
			_m_wRecordBase = new WCGGGUIWndRecordBase( wnd.monoRecordBase );
			_m_wRecordBase.showWnd();
		}
	}

	public void setBattleRecordItem( BattleRecordInfo _recordInfo )
	{
		// A null record leaves the row showing its previous content instead of clearing it.
		if ( _recordInfo == null )
		{
			return;
		}
		_m_RecordInfo = _recordInfo;
		if ( null != _m_wRecordBase )
		{
			_m_wRecordBase.showWnd();
			_m_wRecordBase.setRecordInfo( _recordInfo );
		}
		// Mismatch markers show when the record's battle data version differs from the current
		// general config; the replay button in the summary panel refuses such records.
		ALUGUICommon.setGameObjEnable( wnd.versionMisMatchGoList, _recordInfo.battleDataVersionNum != WCGSingleton< WCGRefCoreMgr >.instance.general.battle_data_version_num );

		// Panels are hidden by scale 0, not by deactivation; a type other than these three leaves
		// all three scales as they were.
		if ( EWCGLiveCompetitionType.ONE_TO_ONE == _recordInfo.type )
		{
			ALUGUICommon.setUIObjScale			( wnd.rectOneToOneItem, 1.0f );
			ALUGUICommon.setUIObjScale			( wnd.rectTwoToTwoItem, 0.0f );
			ALUGUICommon.setUIObjScale			( wnd.rectThreeToThreeItem, 0.0f );
			if ( null != _m_wOneToOneItem )
			{
				_m_wOneToOneItem.showWnd();
				// Only the one-versus-one panel receives the dungeon reference.
				_m_wOneToOneItem.setOpponents	( _recordInfo.selfCamp, _recordInfo.enemyCamp, _recordInfo.dungeonRefObj );
			}
		}
		else if ( EWCGLiveCompetitionType.TWO_TO_TWO == _recordInfo.type )
		{
			ALUGUICommon.setUIObjScale			( wnd.rectOneToOneItem, 0.0f );
			ALUGUICommon.setUIObjScale			( wnd.rectTwoToTwoItem, 1.0f );
			ALUGUICommon.setUIObjScale			( wnd.rectThreeToThreeItem, 0.0f );
			if( null != _m_wTwoToTwoItem )
			{
				_m_wTwoToTwoItem.showWnd();
				_m_wTwoToTwoItem.setOpponents	( _recordInfo.selfCamp, _recordInfo.enemyCamp );
			}
		}
		else if ( EWCGLiveCompetitionType.THREE_TO_THREE == _recordInfo.type )
		{
			ALUGUICommon.setUIObjScale			( wnd.rectOneToOneItem, 0.0f );
			ALUGUICommon.setUIObjScale			( wnd.rectTwoToTwoItem, 0.0f );
			ALUGUICommon.setUIObjScale			( wnd.rectThreeToThreeItem, 1.0f );
			if( null != _m_wThreeToThreeItem )
			{
				_m_wThreeToThreeItem.showWnd();
				_m_wThreeToThreeItem.setOpponents	( _recordInfo.selfCamp, _recordInfo.enemyCamp );
			}
		}
	}
}
