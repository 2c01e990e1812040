/*
 * Keeps the rows of guild donation requests in step with the guild manager and handles donating
 * from them. Rows created through _createItemWnd are subscribed to player-icon and donate clicks
 * and added to a local list. That list is used to look rows up by request id, to sort them and to
 * remove them. setDonateReqList and refreshItem add or update rows for enabled requests, and
 * removal plays a hide animation before discarding the row. A donate click locks the request and
 * sends it to the guild manager; the reply drives a two-step show sequence whose completion
 * unlocks the request on the client.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 公会 请求捐赠窗口 列表面板
/// </summary>
public class WCGGGUIWndGuildDonateReqGrid : _AWCGGGUIBasicSubWndContainer< WCGGGUIMonoGuildDonateReqItem, WCGGGUIMonoGuildDonateReqGrid, WCGGGUIWndGuildDonateReqItem > 
{
	private List< WCGGGUIWndGuildDonateReqItem > _m_lChildItemList;

	public WCGGGUIWndGuildDonateReqGrid( WCGGGUIMonoGuildDonateReqGrid _containerMono ) : base( _containerMono ) {}

	protected override WCGGGUIWndGuildDonateReqItem _createItemWnd( WCGGGUIMonoGuildDonateReqItem _itemMono )
	{
		// override
		WCGGGUIWndGuildDonateReqItem item = new WCGGGUIWndGuildDonateReqItem( _itemMono );
		if( item != null )
		{
			item.onClickPlayerIcon += _onClickPlayerIcon;
			item.onClickDonate += _onDoDonateCard;
			// Rows join the local list here as they are created, so _refreshItem does not add them
			// itself.
			_m_lChildItemList.Add( item );
		}
		return ( item );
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
		_m_lChildItemList = new List< WCGGGUIWndGuildDonateReqItem >();
	}

	public void setDonateReqList()
	{
		// Without a guild nothing is refreshed, and rows already on screen stay.
		if( !WCGSingleton<WCGGuildMgr>.instance.HasGuild() )
		{//暂时 只支持 有公会
			return;
		}

		List< WCGGuildDonateReqInfo > donateReqInfoList = WCGSingleton<WCGGuildMgr>.instance.guild.donateReqList;

		WCGGuildDonateReqInfo donateReqInfo = null;
		// Null and disabled requests are skipped. Rows for requests that have left the list are
		// not removed here; that happens only through onRemoveDonateReqItem.
		for( int i = 0; i < donateReqInfoList.Count; ++i )
		{
			donateReqInfo = donateReqInfoList[ i ];
			if( null == donateReqInfo || !donateReqInfo.isEnable )
			{
				continue;
			}
			_refreshItem( donateReqInfo );
		}

		sortAllItem();
		ALMonoTaskMgr.instance.addNextFrameTask(
			ALCommonActionMonoTask.createCommonActionTask(
				()=> { moveToBottom(); } ) );
	}

	public void refreshItem( WCGGuildDonateReqInfo _donateReqInfo )
	{
		_refreshItem( _donateReqInfo );
	}

	/// <summary>
	/// 刷新卡片捐赠进度
	/// </summary>
	/// <param name="_donateReqInfo"></param>
	public void refreshCardProgress(  WCGGuildDonateReqInfo _donateReqInfo )
	{
		WCGCardInfo cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo( _donateReqInfo.reqCardId );
		if( cardInfo == null )
		{
			return;
		}

		// The player's chip count for a card is shared by every request for that card, so other
		// rows asking for the same card are updated; the row of the request that triggered the
		// refresh is skipped.
		for( int i = 0; i < _m_lChildItemList.Count; ++i )
		{
			WCGGGUIWndGuildDonateReqItem donateReqItem = _m_lChildItemList[ i ];
			if( donateReqItem == null )
			{
				continue;
			}

			if( _donateReqInfo.reqId == donateReqItem.donateReqId )
			{//自己不刷
				continue;
			}

			if( _donateReqInfo.reqCardId != donateReqItem.cardId )
			{//不是 本次刷新的卡片 跳过
				continue;
			}
			
			WCGGGUIWndGuildDonateReqContent reqItemContentWnd = donateReqItem.getDonateReq();
			if( null == reqItemContentWnd || null == reqItemContentWnd.donateReqInfo )
			{
				continue;
			}
			reqItemContentWnd.refreshCardDonatePorgress( reqItemContentWnd.donateReqInfo, cardInfo );
		}
	}

	public void onRemoveDonateReqItem( long _reqId )
	{
		var temp = _getDonateReqItem( _reqId );
		if( null == temp )
		{
			return;
		}

		// 先播放 一段 动画（动画播完 后 实际删除）
		temp.playTaskItemHide(()=>
		   {		
				if( temp != null )
				{
					_m_lChildItemList.Remove( temp );
					temp.discard();
				}
			} );
	}


	public void sortAllItem()
	{
		_m_lChildItemList.Sort( WCGGGUIWndGuildDonateReqItem.CompareTo );

		WCGGGUIWndGuildDonateReqItem temp = null;
		// Sibling indexes are set to match the sorted list, so the on-screen order follows the
		// sort; for example, a row sorted to index 0 becomes the first child.
		for( int i = 0; i < _m_lChildItemList.Count; ++i )
		{
			temp = _m_lChildItemList[ i ];
			if( null == temp || null == temp.wnd )
			{
				continue;
			}
			temp.wnd.transform.SetSiblingIndex( i );
		}
	} 

	public void onRetDoGuildDonate( long _donateReqId )
	{
		var donateReqItem = _getDonateReqItem( _donateReqId );
		if( null == donateReqItem )
		{
			return;
		}

		GarvaFen.ALStepCounter stepCounter = new ALStepCounter();
		// The row receives both target rects and this counter; once two steps report done,
		// onDonateShowDone unlocks the request.
		stepCounter.chgTotalStepCount( 2 );
		stepCounter.regAllDoneDelegate( ()=> { onDonateShowDone( _donateReqId ); } );
		donateReqItem.onRetDoGuildDonate( wnd.targetRect_playerExp, wnd.targetRect_guildCoin, stepCounter );
	}

	private void onDonateShowDone( long _donateReqId )
	{
		// The request is fetched again by id; if the manager no longer has it, nothing is
		// unlocked.
		WCGGuildDonateReqInfo donateReq = WCGSingleton<WCGGuildMgr>.instance.getDonateReqInfo( _donateReqId );
		if( donateReq != null )
		{
			WCGSingleton<WCGGuildMgr>.instance.setDonateReqClientUnlock( donateReq );
		}
	}


	/////////////////////////////////// private-start /////////////////////////////////////

	protected void _refreshItem( WCGGuildDonateReqInfo _donateReqInfo )
	{
		// Null requests, disabled requests and calls made before init are ignored.
		if( _donateReqInfo == null 
		   || !_donateReqInfo.isEnable
		   || null == _m_lChildItemList )
		{
			return;
		}

		WCGGGUIWndGuildDonateReqItem item = _getDonateReqItem( _donateReqInfo.reqId );
		if( null == item )
		{
			// A new row is filled and the list scrolls to the bottom on the next frame; an
			// existing row is refilled and plays its show animation instead.
			item = addItemWnd();
			if( null == item )
			{
				return;
			}
			item.setDonateReqInfo( _donateReqInfo );
			ALMonoTaskMgr.instance.addNextFrameTask(
				ALCommonActionMonoTask.createCommonActionTask(
					()=> { moveToBottom(); } ) );
		}
		else
		{
			item.setDonateReqInfo( _donateReqInfo );
			item.playTaskItemShow();
		}
	}

	protected WCGGGUIWndGuildDonateReqItem _getDonateReqItem( long _reqId )
	{
		if( null == _m_lChildItemList )
		{
			return ( null );
		}

		WCGGGUIWndGuildDonateReqItem item = null;
		for( int i = 0; i < _m_lChildItemList.Count; ++i )
		{
			item = _m_lChildItemList[ i ];
			if( null == item )
			{
				continue;
			}

			// Linear search; the first row with a matching id is returned.
			if( item.donateReqId == _reqId )
			{
				return ( item );
			}
		}
		
		return ( null );
	}

	private void _onDoDonateCard( long _reqId )
	{
		WCGGuildDonateReqInfo donateReqInfo =  WCGSingleton<WCGGuildMgr>.instance.getDonateReqInfo( _reqId );
		if( donateReqInfo == null )
		{
			return;
		}

		// Requests the player cannot donate to stop here, before any lock is taken.
		if( !donateReqInfo.isPlayerCanDonate( true ) )
		{
			return;
		}

		// reqDoGuildDonate 之前  一定要 锁住 该捐赠项
		donateReqInfo.setLock();

		// Sends the request id with the requested card id; after the reply's show sequence,
		// onDonateShowDone calls the manager's client unlock for this request.
		WCGSingleton<WCGGuildMgr>.instance.reqDoGuildDonate( _reqId
		                                                    , donateReqInfo.reqCardId 
		                                                    );
	}

	private void _onClickPlayerIcon( long _uId )
	{
		// A cached profile opens the member detail view through the UI queue; otherwise a lookup
		// is requested with the guild member detail type.
		OtherPlayerInfo info = WCGSingleton<WCGOtherPlayerMgr>.instance.getOtherPlayer( _uId );
		if( info != null )
		{
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGUIAddQueueGuildMemberDetailNode( info ) );
		}
		else
		{
			WCGSingleton<WCGOtherPlayerMgr>.instance.reqLookUpOtherPlayerInfo( _uId, EWCGPlayerDetailsType.GUILD_MEMBER );
		}
	}
}//end of class WCGGGUIWndGuildDonateReqGrid
