/*
 * Drives the scrolling list of battle records. The item count comes from the record manager, and
 * the base grid asks for one item window per index, each filled from the manager's record at that
 * index. Each show and each setItemsList call re-reads the manager, sets the count and shows the
 * "no records" tips when the count is zero.
 */
using UnityEngine;
using GarvaFen;

//-------------------------------------------
public class WCGGGUIWndBattleRecordGrid : _AWCGGGUIBasicGridSubWnd<
	WCGGGUIMonoBattleRecordItem
	, WCGGGUIMonoBattleRecordGrid
	, WCGGGUIWndBattleRecordItem
>{
	private WCGBattleRecordMgr recordMgr = null;

	public WCGGGUIWndBattleRecordGrid( WCGGGUIMonoBattleRecordGrid _containerMono )
		: base( _containerMono )
	{
	}

	protected override WCGGGUIWndBattleRecordItem _createItemWnd( WCGGGUIMonoBattleRecordItem _itemMono )
	{
		return new WCGGGUIWndBattleRecordItem( _itemMono );
	}

	/// <summary>
	/// Relies on refreshWnd having set recordMgr first. An index at or past recordCount (e.g. index
	/// 3 with 3 records) passes null, which the item ignores, so that item keeps whatever it showed
	/// before.
	/// </summary>
	protected override void _refreshItemwnd( WCGGGUIWndBattleRecordItem _itemWnd, int _itemIdx )
	{
		if ( _itemIdx >= recordMgr.recordCount )
		{
			_itemWnd.setBattleRecordItem( null );
			return;
		}
		_itemWnd.setBattleRecordItem( recordMgr.getRecordByIndex( _itemIdx ) );
	}

	protected override void _onShowWnd()
	{
		refreshWnd();
	}
	
	protected override void _onHideWnd()
	{
	}
	
	protected override void _onReset()
	{
	}
	
	protected override void _onDiscard()
	{
		recordMgr = null;
	}
	
	protected override void _onWndInitDone()
	{
	}

	public void setItemsList()
	{
		refreshWnd();
	}

	private void refreshWnd()
	{
		// The manager is fetched again on every refresh because _onDiscard clears this field.
		recordMgr = WCGSingleton< WCGBattleRecordMgr >.instance;
		setItemCount( recordMgr.recordCount );
		setNoRecordShow( 0 == recordMgr.recordCount );
	}

	public void setNoRecordShow( bool _show )
	{
		if ( null == wnd || null == wnd.goNoRecordTipList )
		{
			return;
		}

		// Every tip object gets the same flag; a null list or window is skipped above.
		for ( int i = 0; i < wnd.goNoRecordTipList.Count; i++ )
		{
			ALUGUICommon.setGameObjEnable( wnd.goNoRecordTipList[i], _show );
		}
	}

	public void setOnReqRecordShow( bool _show )
	{
		if ( null == wnd || null == wnd.goOnReqRecordTipList  )
		{
			return;
		}
		
		for ( int i = 0; i < wnd.goOnReqRecordTipList.Count; i++ )
		{
			ALUGUICommon.setGameObjEnable( wnd.goOnReqRecordTipList[i], _show );
		}
	}
}
