/*
 * Shows one player in a one-versus-one record: icon with name and translated uid, grade badge, and
 * two actor grids, one for normal actors and one for heroes. Each part is optional and is created
 * at init only when its mono exists. setOpponentDetail fills whichever parts were created, and
 * reset clears them without dropping them.
 */
using UnityEngine;
using GarvaFen;

//-------------------------------------------
public class WCGGGUIWndRecordOpponent : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoRecordOpponent >
{
	private WCGGGUIWndPlayerIcon					_m_wPlayerIcon;
	private WCGGGUIWndGradeIcon						_m_wGradeWnd;
	private WCGGGUIWndLivePlayerInfoActorGrid 		_m_wActorGrid;
	private WCGGGUIWndLivePlayerInfoActorGrid 		_m_wHeroGrid;

	public WCGGGUIWndRecordOpponent( WCGGGUIMonoRecordOpponent _wnd )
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
	/// Reset keeps the child windows for reuse; only discard releases and drops them.
	/// </summary>
	protected override void _onReset()
	{
		if ( null != _m_wPlayerIcon )
		{
			_m_wPlayerIcon.resetWnd();
		}
		if ( null != _m_wGradeWnd )
		{
			_m_wGradeWnd.resetWnd();
		}
		if ( null != _m_wActorGrid ) 
		{
			_m_wActorGrid.resetWnd();
		}

		if ( null != _m_wHeroGrid ) 
		{
			_m_wHeroGrid.resetWnd();
		}
	}
	
	protected override void _onDiscard()
	{
		if ( 	null != _m_wPlayerIcon )
		{
			_m_wPlayerIcon.discard();
		}
		_m_wPlayerIcon = null;
		
		if ( 	null != _m_wGradeWnd )
		{
			_m_wGradeWnd.discard();
		}
		_m_wGradeWnd = null;
		
		if ( null != _m_wActorGrid ) 
		{
			_m_wActorGrid.discard();
		}
		_m_wActorGrid = null;

		if ( null != _m_wHeroGrid ) 
		{
			_m_wHeroGrid.discard();
		}
		_m_wHeroGrid = null;
	}
	
	protected override void _onWndInitDone()
	{
		if ( null == wnd )
		{
			return;
		}
		if ( null != wnd.monoPlayerIcon )
		{
			_m_wPlayerIcon = new WCGGGUIWndPlayerIcon( wnd.monoPlayerIcon );
		}
		if ( null != wnd.monoGradeIcon )
		{
			_m_wGradeWnd = new WCGGGUIWndGradeIcon( wnd.monoGradeIcon );
		}
		if( null != wnd.normalActorGrid )
		{
			_m_wActorGrid = new WCGGGUIWndLivePlayerInfoActorGrid( wnd.normalActorGrid );
		}
		if( null != wnd.heroGrid )
		{
			_m_wHeroGrid = new WCGGGUIWndLivePlayerInfoActorGrid( wnd.heroGrid );
		}
	}

	/// <summary>
	/// Null input leaves every part showing its previous opponent.
	/// </summary>
	public void setOpponentDetail( BattleRecordOpponent _opponent, WCGDungeonRefObj _dungeoRef )
	{
		if ( null == _opponent )
		{
			return;
		}
		if ( 	null != _m_wPlayerIcon )
		{
			// The uid is formatted through the "#*uid" language entry, not shown raw.
			_m_wPlayerIcon.setPlayerInfo	( _opponent.texIndex 
				, _opponent.name
				, WCGSingleton< WCGTextTranslate >.instance.getLanguage( "#*uid", _opponent.uid )
				, _opponent.iconBgk
				);
		}
		if ( 	null != _m_wGradeWnd )
		{
			_m_wGradeWnd.setGrades( _opponent.grade, _opponent.starHoner, _opponent.legendScore );
		}
		if ( null != _m_wActorGrid) 
		{
			// Both grids receive the same dungeon reference; they differ only in the list passed
			// and the final flag, false for normal actors and true for heroes.
			_m_wActorGrid.initGrid( _opponent.team.ActorList, _dungeoRef , false );
		}
		if( null != _m_wHeroGrid )
		{
			_m_wHeroGrid.initGrid( _opponent.team.HeroList, _dungeoRef, true );
		}
	}
}
