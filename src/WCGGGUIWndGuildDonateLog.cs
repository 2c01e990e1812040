/*
 * Shows the guild's donation log in one shared window on the normal layer. On show, it shows its
 * embedded log grid and then fills it from the guild manager's donate log list. The grid is built
 * only after the window's view finishes initialising, so calls made before that find it null and
 * do nothing. Closing goes through the UI queue manager's escape rollback instead of hiding the
 * window directly.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 公会 捐赠日志
/// </summary>
public class WCGGGUIWndGuildDonateLog : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildDonateLog> 
{
	/// <summary>
	/// Created eagerly; the instance getter recreates it only if this field has been set to null.
	/// </summary>
	private static WCGGGUIWndGuildDonateLog _g_instance = new WCGGGUIWndGuildDonateLog();
	public WCGGGUIWndGuildDonateLogGrid		_m_wDonateReqGrid;

	public WCGGGUIWndGuildDonateLog()
		: base( EALUIWndLayer.NORMAL )
	{
		
	}

	public static WCGGGUIWndGuildDonateLog instance
	{
		get
		{
			if( null == _g_instance )
			{
				_g_instance = new WCGGGUIWndGuildDonateLog();
			}
			return _g_instance;
		}
	}

	protected override string _monoAssetPath
	{
		get { return ( WCGGGUIMonoGuildDonateLog.assetPath ); }
	}

	protected override string _monoObjName
	{
		get { return ( WCGGGUIMonoGuildDonateLog.objName ); }
	}

	protected override ALResourceCore _resourceCore
	{
		get{ return ( WCGGameResCore.instance );}
	}

	protected override void _onShowWnd()
	{
		if( null != _m_wDonateReqGrid )
		{
			_m_wDonateReqGrid.showWnd();
		}
		refreshWindow();
	}
	
	protected override void _onHideWnd()
	{	
	}
	
	protected override void _onReset()
	{
		if( null != _m_wDonateReqGrid )
		{
			_m_wDonateReqGrid.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if( null != _m_wDonateReqGrid )
		{
			_m_wDonateReqGrid.discard();
			_m_wDonateReqGrid = null;
		}
	}
	
	protected override void _onWndInitDone()
	{
		if( null == wnd )
		{
			return;
		}
		if( wnd.monoDonateLogGrid != null )
		{
			_m_wDonateReqGrid = new WCGGGUIWndGuildDonateLogGrid( wnd.monoDonateLogGrid );
		}

		ALUGUICommon.combineBtnClick( wnd.btnClose, _onClickCloseBtn );
	}

	/// <summary>
	/// Does nothing while the window is hidden or before init, so a refresh from outside while
	/// closed changes nothing; _onShowWnd pulls the list again on the next show.
	/// </summary>
	public void refreshWindow()
	{
		if( _m_wDonateReqGrid != null 
		   && isShow )
		{
			_m_wDonateReqGrid.setItemList( WCGSingleton<WCGGuildMgr>.instance.guild.donateLogList );
		}
	}

	private void _onClickCloseBtn( GameObject _go )
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
	}
}
