/*
 * Shows both camps of a one-versus-one record. Init builds one opponent row for each non-null mono
 * in the prefab's self and enemy lists. setOpponents copies each camp's opponents into its rows in
 * order and hides rows left over. Reset resets and empties both row lists, and discard also drops
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
public class WCGGGUIWndOneToOneOpponens : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoOneToOneOpponens >
{
	/// <summary>
	/// Filled only by _onWndInitDone; after a reset empties them, setOpponents has no rows to show
	/// anything in.
	/// </summary>
	private List< WCGGGUIWndRecordOpponent >	_m_wSelfCampList = null;
	private List< WCGGGUIWndRecordOpponent >	_m_wEnemyCampList = null;
	public WCGGGUIWndOneToOneOpponens( WCGGGUIMonoOneToOneOpponens _wnd )
		: base( _wnd )
	{
	}
	protected override void _onShowWnd()
	{
	}
	
	protected override void _onHideWnd()
	{
	}
	
	protected override void _onReset()
	{
		if ( 	null != _m_wSelfCampList )
		{
			WCGGGUIWndRecordOpponent wnd = null;
			for ( int i = 0; i < _m_wSelfCampList.Count; i++ )
			{
				wnd = _m_wSelfCampList[ i ];
				if ( null == wnd )
				{
					continue;
				}
				wnd.resetWnd();
			}
			// Rows are reset and then removed, so they are not reused afterwards.
			_m_wSelfCampList.Clear();
		}
		
		if ( 	null != _m_wEnemyCampList )
		{
			WCGGGUIWndRecordOpponent wnd = null;
			for ( int i = 0; i < _m_wEnemyCampList.Count; i++ )
			{
				wnd = _m_wEnemyCampList[ i ];
				if ( null == wnd )
				{
					continue;
				}
				wnd.resetWnd();
			}
			_m_wEnemyCampList.Clear();
		}
	}
	
	protected override void _onDiscard()
	{
		if ( 	null != _m_wSelfCampList )
		{
			WCGGGUIWndRecordOpponent wnd = null;
			for ( int i = 0; i < _m_wSelfCampList.Count; i++ )
			{
				wnd = _m_wSelfCampList[ i ];
				if ( null == wnd )
				{
					continue;
				}
				wnd.discard();
			}
			_m_wSelfCampList.Clear();
			_m_wSelfCampList = null;
		}
		
		if ( 	null != _m_wEnemyCampList )
		{
			WCGGGUIWndRecordOpponent wnd = null;
			for ( int i = 0; i < _m_wEnemyCampList.Count; i++ )
			{
				wnd = _m_wEnemyCampList[ i ];
				if ( null == wnd )
				{
					continue;
				}
				wnd.discard();
			}
			_m_wEnemyCampList.Clear();
			_m_wEnemyCampList = null;
		}
	}
	
	protected override void _onWndInitDone()
	{
		if ( null == wnd )
		{
			return;
		}
		// The list is created even when the mono list is null, so later calls see an empty list
		// rather than null.
		_m_wSelfCampList = new List< WCGGGUIWndRecordOpponent >();
		if ( null != wnd.monoSelfCampList )
		{
			WCGGGUIMonoRecordOpponent mono = null;
			for ( int i = 0; i < wnd.monoSelfCampList.Count; i++ )
			{
				mono = wnd.monoSelfCampList[i];
				if ( null == mono )
				{
					continue;
				}
				_m_wSelfCampList.Add( new WCGGGUIWndRecordOpponent( mono ) );
			}
		}

		_m_wEnemyCampList = new List< WCGGGUIWndRecordOpponent >();
		if ( null != wnd.monoEnemyCampList )
		{
			WCGGGUIMonoRecordOpponent mono = null;
			for ( int i = 0; i < wnd.monoEnemyCampList.Count; i++ )
			{
				mono = wnd.monoEnemyCampList[i];
				if ( null == mono )
				{
					continue;
				}
				_m_wEnemyCampList.Add( new WCGGGUIWndRecordOpponent( mono ) );
			}
		}
	}


	public void setOpponents( BattleRecoredCamp _selfCamp
	, BattleRecoredCamp _enemyCamp, WCGDungeonRefObj _dungeonRef )
	{
		// Both camps share the same dungeon reference, which each row passes to its actor grids.
		_showCampList( _m_wSelfCampList, _selfCamp, _dungeonRef );  
		_showCampList( _m_wEnemyCampList, _enemyCamp, _dungeonRef );  
	}

	/// <summary>
	/// Trace with 2 rows and opponents [A, null, B, C]: A goes to row 0, the null is skipped, B
	/// goes to row 1, and at C the index is 2, which stops the loop. With only [A], row 1 is
	/// hidden.
	/// </summary>
	private void _showCampList( List< WCGGGUIWndRecordOpponent > _wndItemList
								, BattleRecoredCamp _camp, WCGDungeonRefObj _dungeonRef )
	{
		if (	null == _camp
			|| 	null == _wndItemList )
		{
			return;
		}

		BattleRecordOpponent opponent = null;
		int index = 0;
		for ( int i = 0; i < _camp.opponentCount; i++ )
		{
			opponent = _camp.getRecoredOpponentByIndex( i );
			// A null opponent is skipped without a row; later opponents fill the next free row.
			if ( null == opponent )
			{
				continue;
			}
			if ( index >= _wndItemList.Count )
			{
				break;
			}
			_wndItemList[ index ].showWnd();
			_wndItemList[ index ].setOpponentDetail( opponent, _dungeonRef );
			index++;
		}

		// Hides rows past the last one filled, so opponents from a previously shown record do not
		// stay visible.
		for ( int i = index; i < _wndItemList.Count; i++ )
		{
			_wndItemList[ i ].hideWnd();
		}
	}
}
