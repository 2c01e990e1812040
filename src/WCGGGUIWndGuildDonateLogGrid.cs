/*
 * Drives a grid of donation log rows from a list of log entries. setItemList stores the given
 * list, sets the row count to its length and toggles the empty marker. The base grid then asks
 * _refreshItemwnd to fill each row by index, and that method hands the matching entry to a row
 * window. The list is created empty at init, replaced by setItemList, emptied on reset and set to
 * null on discard.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 公会 捐赠日志 列表面板
/// </summary>
public class WCGGGUIWndGuildDonateLogGrid : _AWCGGGUIBasicGridSubWnd< WCGGGUIMonoGuildDonateLogItem, WCGGGUIMonoGuildDonateLogGrid, WCGGGUIWndGuildDonateLogItem > 
{
	private List< WCGGuildDonateLog > _m_lDonateLogList;

	public WCGGGUIWndGuildDonateLogGrid( WCGGGUIMonoGuildDonateLogGrid _containerMono ) : base( _containerMono ) {}

	protected override WCGGGUIWndGuildDonateLogItem _createItemWnd( WCGGGUIMonoGuildDonateLogItem _itemMono )
	{
		// override
		return ( new WCGGGUIWndGuildDonateLogItem( _itemMono ) );
	}
	
	protected override void _refreshItemwnd( WCGGGUIWndGuildDonateLogItem _itemWnd, int _itemIdx )
	{
		// override
		if( _itemIdx >= _m_lDonateLogList.Count )
		{
			_itemWnd.setDonateReqInfo( null );
			return;
		}
		WCGGuildDonateLog donateLogInfo = _m_lDonateLogList[ _itemIdx ];
		_itemWnd.setDonateReqInfo( donateLogInfo );
	}
	
	protected override void _onShowWnd()
	{
		// override
	}
	
	protected override void _onHideWnd()
	{	
		// override
	}
	
	/// <summary>
	/// Resetting here drops the reference to the list passed in through setItemList, which is the guild's own
	/// donate log list, and leaves it intact.
	/// </summary>
	protected override void _onReset()
	{
		// override
		if( null != _m_lDonateLogList )
		{
			_m_lDonateLogList = new List< WCGGuildDonateLog >();
		}
	}
	
	protected override void _onDiscard()
	{
		if( null != _m_lDonateLogList )
		{
			_m_lDonateLogList = null;
		}
	}
	
	protected override void _onWndInitDone()
	{
		// override
		if( wnd == null )
		{
			return;
		}
		_m_lDonateLogList = new List< WCGGuildDonateLog >();
	}

	public void setItemList( List< WCGGuildDonateLog > _logList  )
	{
		// A null list is ignored and the previous list stays in place.
		if( null == _logList )
		{
			return;
		}
		_m_lDonateLogList = _logList;
		_refreshAllItem();
	}


	protected void _refreshAllItem()
	{
		if( null == _m_lDonateLogList )
		{
			setItemCount( 0 );
		}
		else
		{
			setItemCount( _m_lDonateLogList.Count );
		}
		// The no-data marker shows when the list is null or empty; for example, 0 entries gives 0
		// rows with the marker on, and 4 entries gives 4 rows with it off.
		ALUGUICommon.setGameObjEnable( wnd.goNoMark, null == _m_lDonateLogList || _m_lDonateLogList.Count == 0 );
	}

/////////////////////////////////private-end///////////////////////////////////

	public void enableScrollRect( bool _isEnbale )
	{
		if( null == wnd 
		  || null == wnd.scrollRect )
		{
			return;
		}

		wnd.scrollRect.enabled = _isEnbale;
	}
}
