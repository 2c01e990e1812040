/*
 * A one-button message waiting in the queue. It holds its text, button label and callback until
 * WCGPMesMgr pops it and calls showMes. It then hands them to the shared one-button window. The
 * window gets this item's own _onClick, not the caller's delegate, so the first click clears
 * isShow and drops the callback.
 */
using System;

public class LANRARIAMesItem_OneBtn : _IWCGMesItem{
	// -------------------------------
	// 私有变量
	// -------------------------------
	string _m_sMes;
	string _m_sBtnTxt;
	System.Action _m_dClickDelegate;
	// --------------------
	bool _m_bIsShow;

	// -------------------------------
	// 公有函数
	// -------------------------------
	public LANRARIAMesItem_OneBtn(string _mes, string _btnTxt, System.Action _clickDelegate)
	{
		_m_sMes = _mes;
		_m_sBtnTxt = _btnTxt;
		_m_dClickDelegate = _clickDelegate;
		
		_m_bIsShow = false;
	}
	// -------------------------------
	public bool isShow
	{
		get{return _m_bIsShow;}
	}
	// -------------------------------
	public void showMes()
	{
		_m_bIsShow = true;
		// The window is reached through WCGSingleton rather than stored. Any later one-button item
		// reuses the same window object.
		WCGSingleton<WCGPGUIWndMes_OneBtn>.instance.loadAndShowWnd(_m_sMes, _m_sBtnTxt, _onClick);
	}
	// -------------------------------
	public void closeMes()
	{
		// If the item was never shown or was already clicked, this does nothing. Otherwise
		// comfirmMes acts as a button press: it runs _onClick, releases the window and lets the
		// manager show the next item.
		if(_m_bIsShow == false)
		{
			return;
		}
		WCGSingleton<WCGPGUIWndMes_OneBtn>.instance.comfirmMes();
	}
	// -------------------------------
	protected void _onClick()
	{
		_m_bIsShow = false;
		if(_m_dClickDelegate != null)
		{
			_m_dClickDelegate();
		}
		// Clearing after the call means a repeated click reaches a null delegate and runs nothing.
		_m_dClickDelegate = null;
	}
	// -------------------------------
	public void discard()
	{
		_m_bIsShow = false;
		_m_dClickDelegate = null;
		
		// Discarding never calls the callback. It only clears state and releases the window.
		WCGSingleton<WCGPGUIWndMes_OneBtn>.instance.discard();
	}
}
