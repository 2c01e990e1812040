/*
 * Shows a donation broadcast in one shared window on the normal layer: a card chip item and a grid
 * of per-donor summary lines. Both child views are built only when the view finishes initialising,
 * and they are shown, reset and discarded together with the window. setNewsDonateNotice pushes one
 * notice into them and passes its time tag on to the guild manager. Closing goes through the UI
 * queue manager's escape rollback.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 公会 捐赠 播报
/// </summary>
public class WCGGGUIWndGuildDonateNotice : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildDonateNotice> 
{
	private WCGGGUIWndCommonItem				_m_wCardItem;
	public WCGGGUIWndGuildDonateNoticeGrid		_m_wDonateNoticeGrid;

	/// <summary>
	/// Created eagerly; the getter recreates it only after this field has been set to null.
	/// </summary>
	private static WCGGGUIWndGuildDonateNotice _g_instance = new WCGGGUIWndGuildDonateNotice();

	public WCGGGUIWndGuildDonateNotice()
		: base( EALUIWndLayer.NORMAL )
	{}

	public static WCGGGUIWndGuildDonateNotice instance
	{
		get
		{
			if( null == _g_instance )
			{
				_g_instance = new WCGGGUIWndGuildDonateNotice();
			}
			return _g_instance;
		}
	}

	protected override string _monoAssetPath
	{
		get { return ( WCGGGUIMonoGuildDonateNotice.assetPath ); }
	}

	protected override string _monoObjName
	{
		get { return ( WCGGGUIMonoGuildDonateNotice.objName ); }
	}

	protected override ALResourceCore _resourceCore
	{
		get{ return ( WCGGameResCore.instance ); }
	}

	protected override void _onShowWnd()
	{
		if( null != _m_wCardItem )
		{
			_m_wCardItem.showWnd();
		}
		if( null != _m_wDonateNoticeGrid )
		{
			_m_wDonateNoticeGrid.showWnd();
		}
	}
	
	protected override void _onHideWnd()
	{	
	}
	
	protected override void _onReset()
	{
		if( null != _m_wCardItem )
		{
			_m_wCardItem.resetWnd();
		}
		if( null != _m_wDonateNoticeGrid )
		{
			_m_wDonateNoticeGrid.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if( null != _m_wCardItem )
		{
			_m_wCardItem.discard();
			_m_wCardItem = null;
		}
		if( null != _m_wDonateNoticeGrid )
		{
			_m_wDonateNoticeGrid.discard();
			_m_wDonateNoticeGrid = null;
		}
	}
	
	protected override void _onWndInitDone()
	{
		if( null == wnd )
		{
			return;
		}
		if( wnd.monoCardItem != null )
		{
			_m_wCardItem = new WCGGGUIWndCommonItem( wnd.monoCardItem );
		}
		if( wnd.monoDonateNoticeGrid != null )
		{
			_m_wDonateNoticeGrid = new WCGGGUIWndGuildDonateNoticeGrid( wnd.monoDonateNoticeGrid );
		}
		
		ALUGUICommon.combineBtnClick( wnd.btnClose, _onClickCloseBtn );
	}

	public void setNewsDonateNotice( WCGGuildDonateLogNotice _notice )
	{
		if( _m_wCardItem != null )
		{
			// The card item shows the notice's card as chips, with the notice's total count.
			_m_wCardItem.setItem( new ItemData( EWCGItemType.CARD_CHIP, _notice.cardId, _notice.totalCount ), null, true );
		}

		// The donor list is filled only while the window is shown; the card item above is updated
		// even when the window is hidden.
		if( _m_wDonateNoticeGrid != null 
		   && isShow )
		{
			_m_wDonateNoticeGrid.setDonateNotice( _notice.donateLogCollectList );
		}

		// Both guild manager calls receive the notice's time tag whether or not the window is
		// visible or its child views exist.
		WCGSingleton<WCGGuildMgr>.instance.reqRefreshDonateTotalTimeTag( _notice.timeTag );
		WCGSingleton<WCGGuildMgr>.instance.refreshDonateTotalTimeTag( _notice.timeTag );
	}

	private void _onClickCloseBtn( GameObject _go )
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
	}
}
