/*
 * Renders one donation log row. It resolves the donated card's quality-coloured name from the
 * actor reference table, then fills the content line and the time label.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 公会 捐赠日志 项
/// </summary>
public class WCGGGUIWndGuildDonateLogItem : _AWCGGGUIBasicGridItemWnd< WCGGGUIMonoGuildDonateLogItem >
{
	public WCGGGUIWndGuildDonateLogItem( WCGGGUIMonoGuildDonateLogItem _wnd )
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
	
	public void setDonateReqInfo( WCGGuildDonateLog _donateLogInfo )
	{
		// A null entry or an unknown card id returns early and leaves both labels unchanged.
		if( _donateLogInfo == null)
		{
			return;
		}

		WCGActorRefObj actorRefObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef( _donateLogInfo.cardId );
		if( actorRefObj == null )
		{
			return;
		}
		string cardName = actorRefObj.getNameWithQualityColor();

		// The template receives the donor name, the quality-coloured card name and the count in
		// that order; the count is first formatted through its own count entry.
		string text = WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_donate_log_item"
		                                                                  ,_donateLogInfo.donateName
		                                                                  , cardName
		                                                                  , WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*XNum", _donateLogInfo.count )
		                                                                  );
		ALUGUICommon.setLabelTxt( wnd.txtContent, text );
		// Two-digit month.day followed by 24-hour hour:minute.
		ALUGUICommon.setLabelTxt( wnd.txtTime, _donateLogInfo.time.ToString( "MM.dd HH:mm" ) );
	}
}//end of class WCGGGUIWndGuildDonateLogItem
