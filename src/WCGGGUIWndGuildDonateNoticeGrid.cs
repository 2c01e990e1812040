/*
 * Lists donor summaries for a donation broadcast, reusing a pool of child rows that it tracks
 * itself. setDonateNotice fills rows in order, creating new ones only when the pool is too short.
 * It then hides the leftover rows and scrolls to the bottom.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 公会 捐赠 播报 列表
/// </summary>
public class WCGGGUIWndGuildDonateNoticeGrid : _AWCGGGUIBasicSubWndContainer< WCGGGUIMonoGuildDonateNoticeItem, WCGGGUIMonoGuildDonateNoticeGrid, WCGGGUIWndGuildDonateNoticeItem > 
{
	private List< WCGGGUIWndGuildDonateNoticeItem > _m_lChildItemList;

	public WCGGGUIWndGuildDonateNoticeGrid( WCGGGUIMonoGuildDonateNoticeGrid _containerMono ) : base( _containerMono ) {}

	protected override WCGGGUIWndGuildDonateNoticeItem _createItemWnd( WCGGGUIMonoGuildDonateNoticeItem _itemMono )
	{
		// override
		return ( new WCGGGUIWndGuildDonateNoticeItem( _itemMono ) );
	}

	protected override void _onShowWnd()
	{
		// override
	}
		
	protected override void _onHideWnd()
	{	
		// override
	}

	protected override void _onReset()
	{
		// override
		_m_lChildItemList.Clear();
	}
	
	protected override void _onDiscard()
	{
		_m_lChildItemList.Clear();
	}
		
	protected override void _onWndInitDone()
	{
		// override
		if( wnd == null )
		{
			return;
		}
		_m_lChildItemList = new List< WCGGGUIWndGuildDonateNoticeItem >();
	}

	public void setDonateNotice( List< WCGGuildDonateLogCollect > _logCollectList )
	{
		if( null == _logCollectList )
		{
			return;
		}

		WCGGuildDonateLogCollect collectInfo = null;
		WCGGGUIWndGuildDonateNoticeItem item = null;
		int count = 0;
		for( int i = 0; i < _logCollectList.Count; ++i )
		{
			collectInfo = _logCollectList[ i ];
			// Example: with 2 pooled rows and 4 entries, rows 0 and 1 are shown and refilled, and
			// two new rows are created and added to the pool.
			if( i >= _m_lChildItemList.Count )
			{//不够
				item = addItemWnd();
				if( null == item )
				{
					continue;
				}
				_m_lChildItemList.Add( item );
			}
			else
			{
				item = _m_lChildItemList[ i ];
				item.showWnd();
			}
			item.setDonateLogCollectItem( collectInfo );
			count++;
		}

		// With 5 pooled rows and 3 entries, rows 3 and 4 are hidden but kept for later reuse.
		for( int i = count; i < _m_lChildItemList.Count; ++i )
		{
			_m_lChildItemList[ i ].hideWnd();
		}

		// The scroll is queued for the next frame instead of running now, so it happens after this
		// frame's row changes.
		ALMonoTaskMgr.instance.addNextFrameTask(
			ALCommonActionMonoTask.createCommonActionTask(
				()=> { moveToBottom(); } ) );
	}
}
