/*
 * Displays one guild donation request: the requester's icon, grade and guild post, the remaining
 * time, the requested card, the donation progress, the player's own chip count and a
 * state-dependent donate button. Child views and the button are created once the view finishes
 * initialising. setDonateReqInfo then stores the request, fills every part and ends with a size
 * fix. Clicks on the player icon and the donate button are reported through two callbacks carrying
 * the player uid or the request id. The owner must assign these callbacks after initialisation,
 * because init clears them. The card progress methods can be called on their own when only chip
 * counts or the button state change.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 公会 请求捐赠窗口 内容大小
/// </summary>
public class WCGGGUIWndGuildDonateReqContent : _AWCGGGUIBasicGridItemWnd< WCGGGUIMonoGuildDonateReqContent > 
{
	private WCGGGUIWndPlayerIcon				_m_wPlayerIconWnd;
	private WCGGGUIWndGradeIcon					_m_wGradeIconWnd;
	private WCGGGUIWndCommonItem				_m_wCardItem;

	private WCGButton							_m_sDonateBtn;

	/// <summary>
	/// Holds the last request passed to setDonateReqInfo, including null; the click handlers read
	/// it and do nothing while it is null.
	/// </summary>
	private WCGGuildDonateReqInfo				_m_gdriDonateReqInfo;
	public WCGGuildDonateReqInfo				donateReqInfo{ get{ return ( _m_gdriDonateReqInfo );} }

	public Action< long >						onClickPlayerIcon;
	public Action< long >						onClickDonate;

	public WCGGGUIWndGuildDonateReqContent( WCGGGUIMonoGuildDonateReqContent _wnd ) : base( _wnd ) { }

	protected override void _onShowWnd()
	{
		if( null != _m_wPlayerIconWnd )
		{
			_m_wPlayerIconWnd.showWnd();
		}
		if( null != _m_wGradeIconWnd )
		{
			_m_wGradeIconWnd.showWnd();
		}
		if( null != _m_wCardItem )
		{
			_m_wCardItem.showWnd();
		}
	}
	
	protected override void _onHideWnd()
	{	
	}
	
	protected override void _onReset()
	{
		if( null != _m_wPlayerIconWnd )
		{
			_m_wPlayerIconWnd.resetWnd();
		}
		if( null != _m_wGradeIconWnd )
		{
			_m_wGradeIconWnd.resetWnd();
		}
		if( null != _m_wCardItem )
		{
			_m_wCardItem.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if( null != _m_wPlayerIconWnd )
		{
			_m_wPlayerIconWnd.discard();
			_m_wPlayerIconWnd = null;
		}
		if( null != _m_wGradeIconWnd )
		{
			_m_wGradeIconWnd.discard();
			_m_wGradeIconWnd = null;
		}
		if( null != _m_wCardItem )
		{
			_m_wCardItem.discard();
			_m_wCardItem = null;
		}

		if( null != _m_sDonateBtn )
		{
			_m_sDonateBtn.discard();
		}
		_m_sDonateBtn = null;

		onClickPlayerIcon = null;
		onClickDonate = null;
	}
	
	protected override void _onWndInitDone()
	{
		if( null == wnd )
		{
			return;
		}

		if( null != wnd.monoPlayerIcon )
		{
			_m_wPlayerIconWnd = new WCGGGUIWndPlayerIcon( wnd.monoPlayerIcon );
		}
		if( null != wnd.monoGradeIcon )
		{
			_m_wGradeIconWnd = new WCGGGUIWndGradeIcon( wnd.monoGradeIcon );
		}
		if( null != wnd.monoCardItem )
		{
			_m_wCardItem = new WCGGGUIWndCommonItem( wnd.monoCardItem );
		}

		if( null != wnd.btnDonate )
		{
			_m_sDonateBtn = new WCGButton( wnd.btnDonate, _onClickDonateButton, 0.1f );
		}

		// Init clears both callbacks, so any subscriber must attach after the view has
		// initialised.
		onClickPlayerIcon = null;
		onClickDonate = null;

		ALUGUICommon.combineBtnClick( wnd.btnPlayerIcon, _onClickPlayerIconButton );
		ALUGUICommon.combineBtnClick( wnd.btnDonateDisable, _onClickDisableDonateButton );
	}

	public void setDonateReqInfo( WCGGuildDonateReqInfo _donateReqInfo )
	{
		// The request is stored before the null check, so passing null also turns both click
		// callbacks into no-ops.
		_m_gdriDonateReqInfo = _donateReqInfo;

		if( null == _donateReqInfo )
		{
			return;
		}

		if( _m_wPlayerIconWnd != null )
		{
			var info = _donateReqInfo.reqPlayer;
			_m_wPlayerIconWnd.setPlayerInfo( info.icon, info.name, WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*uid", info.uId ), info.iconBgk );
		}

		if( _m_wGradeIconWnd != null )
		{
			_m_wGradeIconWnd.setGrades( ( long ) _donateReqInfo.reqPlayer.gradeId, _donateReqInfo.reqPlayer.starHoner, _donateReqInfo.reqPlayer.legeondScore );
		}

		ALUGUICommon.setLabelTxt( wnd.txtChatTime, WCGSingleton<WCGCharacterDetermineMgr>.instance.showTranfromTime( _donateReqInfo.overTime ) ); 
		ALUGUICommon.setLabelTxt( wnd.txtGuildPos, WCGSingleton<WCGTextTranslate>.instance.getLanguage( string.Format( "#*GuildPost_{0}", _donateReqInfo.reqPlayer.guildPost ) ) );

		// The card item shows a single chip of the requested card, not the requested or donated
		// amount.
		ItemData card = new ItemData( EWCGItemType.CARD_CHIP, _donateReqInfo.reqCardId, 1 );
		if( _m_wCardItem != null )
		{
			_m_wCardItem.setItem( card, null, false );
		}

		refreshDonatePorgress( _donateReqInfo );

		// Size is fixed last so it fits all the text set above.
		_fixSize();
	}

	public void refreshDonatePorgress( WCGGuildDonateReqInfo _donateReqInfo )
	{
		//捐赠进度
		ALUGUICommon.setSliderScale( wnd.sldProgress, _donateReqInfo.donateProgress );
		// The label shows the raw count over the maximum, e.g. 3 of 10 donated shows 3/10; the
		// slider uses the request's own donateProgress value.
		ALUGUICommon.setLabelTxt( wnd.txtProgress, string.Format( "{0}/{1}", _donateReqInfo.count, _donateReqInfo.donateMax ) );

		refreshCardDonatePorgress( _donateReqInfo );
	}

	public void refreshCardDonatePorgress( WCGGuildDonateReqInfo _donateReqInfo )
	{
		WCGCardInfo cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo( _donateReqInfo.reqCardId );
		// An unknown card id returns here without touching the has-count label or the donate
		// button.
		if( cardInfo == null )
		{
			return;
		}
		refreshCardDonatePorgress( _donateReqInfo, cardInfo );
	}

	public void refreshCardDonatePorgress( WCGGuildDonateReqInfo _donateReqInfo, WCGCardInfo _cardInfo )
	{
		// 玩家拥有的碎片数
		if( _cardInfo.CardState == EWCGCradItemState.FULL_LEVEL )
		{
			ALUGUICommon.setLabelTxt( wnd.txtHasCount, WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_donate_player_has_card", _cardInfo.chipNum, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*card_up_max")) );
		}
		else
		{
			ALUGUICommon.setLabelTxt( wnd.txtHasCount, WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_donate_player_has_card", _cardInfo.chipNum, _cardInfo.cardUpRef.chip_num ) );
		}

		_showDonateBtn( _donateReqInfo );
	}

	/// <summary>
	/// 刷新一个捐赠的按钮状态显示
	/// </summary>
	/// <param name="_donateReqInfo"></param>
	public void refreshDonateBtn( WCGGuildDonateReqInfo _donateReqInfo )
	{
		// Refreshes only the button state; the progress and chip labels are left as they are.
		_showDonateBtn( _donateReqInfo );
	}


	/////////////////////////////////// private-start /////////////////////////////////////

	private void _fixSize()
	{
		// Does nothing when the view or its size fixer is missing.
		if( wnd == null 
		   || wnd.transformSizeFix == null )
		{
			return;
		}
		wnd.transformSizeFix.fixTransformSize();
	}

	private void _showDonateBtn( WCGGuildDonateReqInfo _donateReqInfo )
	{
		if( null == wnd )
		{
			return;
		}

		// The request's state is recomputed first so the show data matches its current state.
		_donateReqInfo.refreshDonateReqState();

		EWCGGuildDonateReqStateShowData stateShowData = wnd.getShowDataOfState( _donateReqInfo.state );
		if( stateShowData == null )
		{
			return;
		}
		// Each state lists objects to show and objects to hide; a state with no show data leaves
		// the previous button objects as they were.
		ALUGUICommon.setGameObjEnable( stateShowData.showList, true );
		ALUGUICommon.setGameObjEnable( stateShowData.hideList, false );
	}

	private void _onClickPlayerIconButton( GameObject _go )
	{
		if( _m_gdriDonateReqInfo == null )
		{
			return;
		}

		if( onClickPlayerIcon != null )
		{
			// Reports the requester's uid, not the request id.
			onClickPlayerIcon( _m_gdriDonateReqInfo.reqPlayer.uId );
		}
	}

	private void _onClickDonateButton()
	{
		if( _m_gdriDonateReqInfo == null )
		{
			return;
		}

		if( onClickDonate != null )
		{
			// Reports the request id to whoever assigned onClickDonate.
			onClickDonate( _m_gdriDonateReqInfo.reqId );
		}
	}

	private void _onClickDisableDonateButton( GameObject _go )
	{
		if( _m_gdriDonateReqInfo == null )
		{
			return;
		}

		if( !_m_gdriDonateReqInfo.isPlayerCanDonate( true ) )
		{
			return;
		}
	}
}//end of class WCGGGUIWndGuildDonateReqContent
