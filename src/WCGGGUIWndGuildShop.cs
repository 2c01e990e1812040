/*
 * Runs the guild shop window on top of the generic shop bar with shop type GUILD, and adds a row
 * of player currency displays. The base class handles the shop itself, and each lifecycle override
 * calls its base first. The currency items are built from wnd.monoResList when the window finishes
 * initialising. While the window is shown, it listens to WCGPlayerResourceMgr's count-change
 * event, refreshing the currency values and the goods prices on every change.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndGuildShop : _AWCGGGUIWndShopBar<WCGGGUIMonoGuildShop> {
	private static WCGGGUIWndGuildShop      _g_instance                 = new WCGGGUIWndGuildShop () ;
	private List<WCGGGUIWndCommonPlayerResItem>     _m_wPlayerResList   = null ;
	
	public    WCGGGUIWndGuildShop () : base ( EWCGShopType.GUILD ) {}
	
	public static WCGGGUIWndGuildShop instance {
		get {
			if ( null == _g_instance ) {
				_g_instance = new WCGGGUIWndGuildShop () ;
			}
			return _g_instance ;
		}
	}
	
	protected override string           _monoAssetPath	{
		get {
			return ( WCGGGUIMonoGuildShop.assetPath ) ;
		}
	}
	protected override string           _monoObjName	{
		get {
			return ( WCGGGUIMonoGuildShop.objName ) ;
		}
	}

	
	protected override void             _onShowWnd      () {
		base._onShowWnd () ;
		// Subscribed here and removed in _onHideWnd, so the handler runs only while the window is
		// shown.
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResCountChange ;
		
		_showPlayerRes () ;
	}
	protected override void             _onHideWnd      () {
		base._onHideWnd () ;
		WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResCountChange ;	
	}
	protected override void             _onReset        () {
		base._onReset () ;
		if ( null != _m_wPlayerResList ) {
			for ( int i = 0 ; i < _m_wPlayerResList.Count ; i ++ ) {
				_m_wPlayerResList [ i ].resetWnd () ;
			}
		}
	}
	protected override void             _onDiscard      () {
		base._onDiscard () ;
		if ( null != _m_wPlayerResList ) {
			for ( int i = 0 ; i < _m_wPlayerResList.Count ; i ++ ) {
				_m_wPlayerResList [ i ].discard () ;
			}
			// The list is cleared but not nulled, so the loops above stay valid and simply do
			// nothing afterwards.
			_m_wPlayerResList.Clear () ;
		}
	}

	protected override void             _onWndInitDone  () {
		base._onWndInitDone () ;
		if ( null == wnd ) {
			return ;
		}
		// Built whenever wnd exists, even with no monoResList; it then stays empty.
		_m_wPlayerResList = new List<WCGGGUIWndCommonPlayerResItem> () ;
		
		if ( null != wnd.monoResList ) {
			for ( int i = 0 ; i < wnd.monoResList.Count ; i ++ ) {
				_m_wPlayerResList.Add ( new WCGGGUIWndCommonPlayerResItem ( wnd.monoResList [ i ] ) ) ;
			}
		}
	}
	
	//----------------
	// private
	private void _showPlayerRes () {
		WCGGGUIWndCommonPlayerResItem   tmpPlayerRes = null ;
		// Expects _onWndInitDone to have created the list. Each item shows the current amount of
		// its own resType.
		for ( int i = 0 ; i < _m_wPlayerResList.Count ; i ++ ) {
			tmpPlayerRes = _m_wPlayerResList [ i ] ;
			tmpPlayerRes.setItem ( WCGSingleton<WCGPlayerResourceMgr>.instance.getValue ( tmpPlayerRes.resType ) ) ;
		}
	}
	
	/// <summary>
	/// Both the currency labels and the prices are refreshed here; all three arguments are
	/// ignored.
	/// </summary>
	private void _onPlayerResCountChange	( EWCGCurrency _type , long _srcValue , long _nowValue ) {
		_showPlayerRes () ;
		if ( null == _m_wShopGoodsGrid ) {
			return ;
		}
		// Prices are refreshed too when a currency count changes; the grid comes from the base
		// class and may be null.
		_m_wShopGoodsGrid.refreshShopGoodsPrice () ;
	}
}
