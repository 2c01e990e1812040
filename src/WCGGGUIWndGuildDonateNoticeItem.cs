/*
 * Fills one broadcast row with a localised line built from the donor's name and the donation
 * count.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 公会 捐赠 播报 项
/// </summary>
public class WCGGGUIWndGuildDonateNoticeItem : _AWCGGGUIBasicGridItemWnd< WCGGGUIMonoGuildDonateNoticeItem >
{
	public WCGGGUIWndGuildDonateNoticeItem( WCGGGUIMonoGuildDonateNoticeItem _wnd )
		: base( _wnd )
	{}

	protected override void _onShowWnd()
	{
	}
	
	protected override void _onHideWnd()
	{	
	}
	
	protected override void _onReset()
	{
	}
	
	protected override void _onDiscard()
	{
	}
	
	protected override void _onWndInitDone()
	{
		if( null == wnd )
		{
			return;
		}
	}

	public void setDonateLogCollectItem( WCGGuildDonateLogCollect _info )
	{
		// A null entry returns early and leaves the row's text as it was.
		if( _info == null )
		{
			return;
		}
		// The count is formatted through its own text entry first, then passed with the donor name
		// into the collect template.
		ALUGUICommon.setLabelTxt( wnd.txtContent, WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_donate_log_collect", 
		                                                                                _info.donateName, 
		                                                                                WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*XNum", _info.count ) ) );
	}
}//end of class WCGGGUIWndGuildDonateNoticeItem
