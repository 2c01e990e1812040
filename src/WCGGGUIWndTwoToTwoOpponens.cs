/*
 * Shows both camps of a two-versus-two or three-versus-three record; the item window uses this
 * class for both sizes. Init builds a compact opponent row for each non-null mono in each camp
 * list. setOpponents fills rows in order and hides leftovers, reset resets and empties the lists,
 * and discard also drops them. Unlike the one-versus-one panel, no dungeon reference reaches the
 * rows.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
public class WCGGGUIWndTwoToTwoOpponens : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoTwoToTwoOpponens >
{
	/// <summary>
	/// Rows use the compact base opponent type rather than the full opponent row.
	/// </summary>
	private List< WCGGGUIWndBaseOpponent >	_m_wSelfCampList;
	private List< WCGGGUIWndBaseOpponent >	_m_wEnemyCampList;

	public WCGGGUIWndTwoToTwoOpponens( WCGGGUIMonoTwoToTwoOpponens _wnd )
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
			WCGGGUIWndBaseOpponent wnd = null;
			for ( int i = 0; i < _m_wSelfCampList.Count; i++ )
			{
				wnd = _m_wSelfCampList[ i ];
				if ( null == wnd )
				{
					continue;
				}
				wnd.resetWnd();
			}
			// Once cleared, only _onWndInitDone refills the list; setOpponents then shows nothing.
			_m_wSelfCampList.Clear();
		}

		if ( 	null != _m_wEnemyCampList )
		{
			WCGGGUIWndBaseOpponent wnd = null;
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
			WCGGGUIWndBaseOpponent wnd = null;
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
			WCGGGUIWndBaseOpponent wnd = null;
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
		// The list exists whenever wnd does, even if the mono list is null.
		_m_wSelfCampList = new List< WCGGGUIWndBaseOpponent >();
		if ( null != wnd.monoSelfCampList )
		{
			WCGGGUIMonoBaseOpponent mono = null;
			for ( int i = 0; i < wnd.monoSelfCampList.Count; i++ )
			{
				mono = wnd.monoSelfCampList[i];
				if ( null == mono )
				{
					continue;
				}
				_m_wSelfCampList.Add( new WCGGGUIWndBaseOpponent( mono ) );
			}
		}
		
		_m_wEnemyCampList = new List< WCGGGUIWndBaseOpponent >();
		if ( null != wnd.monoEnemyCampList )
		{
			WCGGGUIMonoBaseOpponent mono = null;
			for ( int i = 0; i < wnd.monoEnemyCampList.Count; i++ )
			{
				mono = wnd.monoEnemyCampList[i];
				if ( null == mono )
				{
					continue;
				}
				_m_wEnemyCampList.Add( new WCGGGUIWndBaseOpponent( mono ) );
			}
		}
	}
	
	public void setOpponents( BattleRecoredCamp _selfCamp, BattleRecoredCamp _enemyCamp )
	{
		_showCampList( _m_wSelfCampList, _selfCamp );  
		_showCampList( _m_wEnemyCampList, _enemyCamp );  
	}

	/// <summary>
	/// Trace with 2 rows and camp [A, B, C]: A and B fill rows 0 and 1, and C stops the loop. With
	/// camp [A], row 1 is hidden. A null camp leaves the rows untouched.
	/// </summary>
	private void _showCampList( List< WCGGGUIWndBaseOpponent > _wndItemList, BattleRecoredCamp _camp )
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
			if ( null == opponent )
			{
				// A null opponent is skipped; later opponents fill the next free row.
				continue;
			}
			// Opponents beyond the available rows are dropped rather than shown.
			if ( index >= _wndItemList.Count )
			{
				break;
			}
			_wndItemList[ index ].showWnd();
			_wndItemList[ index ].setOpponentDetail( opponent );
			index++;
		}
		// Hides rows left over from a previously shown record that had more opponents.
		for ( int i = index; i < _wndItemList.Count; i++ )
		{
			_wndItemList[ i ].hideWnd();
		}
	}
}
