/*
 * Shows a list of text rows whose strings come from a function of the row index. The owner
 * supplies that function with SetTextFunc and the row count with setItemCount; the base grid then
 * calls _refreshItemwnd for each row.
 */
using System;

using UnityEngine;

using GarvaFen;

public class WCGGGUIWndTestBattleTextGridListCache : _AWCGGGUIBasicGridSubWnd<
WCGGGUIMonoTestBattleTextGridItem, WCGGGUIMonoTestBattleTextGrid, WCGGGUIWndTestBattleTextGridItem> {
	
	/// <summary>
	/// Null after reset or discard; rows then keep whatever text they already show.
	/// </summary>
	private Func<int, string> _m_fGetTextFunc;

	public WCGGGUIWndTestBattleTextGridListCache( 
		WCGGGUIMonoTestBattleTextGrid _containerMono ) : 
		base( _containerMono ){

			_m_fGetTextFunc = null;
	}
		
	protected override WCGGGUIWndTestBattleTextGridItem _createItemWnd( WCGGGUIMonoTestBattleTextGridItem _itemMono ){
		return new WCGGGUIWndTestBattleTextGridItem( _itemMono );
	}

	protected override void _onDiscard(){
		_m_fGetTextFunc = null;
	}
		
	protected override void _onHideWnd(){
	}

	protected override void _onReset(){
		_m_fGetTextFunc = null;
	}
		
	protected override void _onShowWnd(){
	}

	protected override void _onWndInitDone(){
	}		

	public void SetTextFunc( Func<int, string> _textFunc  ){
		_m_fGetTextFunc = _textFunc;
	}

	/// <summary>
	/// Called per row by the base grid; row 2 gets the function's result for index 2.
	/// </summary>
	protected override void _refreshItemwnd( WCGGGUIWndTestBattleTextGridItem _itemMono, int _itemIdx ){
		if( null == _itemMono ){
			return;
		}

		if( null != _m_fGetTextFunc ){
			_itemMono.SetTestBattleTextGridItem( _m_fGetTextFunc( _itemIdx ) );
		}
	}//****
}
