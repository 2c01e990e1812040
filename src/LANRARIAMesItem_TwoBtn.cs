/*
 * A two-button message waiting in the queue, the same as the one-button item but with two labels
 * and two callbacks. When the manager shows it, the shared two-button window gets this item's
 * _onClickLeft and _onClickRight. A click on either button clears both stored callbacks, so at
 * most one of them ever runs. closeMes instead passes a delegate chosen by the caller, which the
 * window runs in place of either button's callback.
 */
using UnityEngine;
using System;

public class LANRARIAMesItem_TwoBtn : _IWCGMesItem
{
	// -------------------------------
	// 私有变量
	// -------------------------------
	string _m_sMes;
	string _m_sLeftBtnTxt;
	System.Action _m_dLeftBtnDelegate;
	string _m_sRightBtnTxt;
	System.Action _m_dRightBtnDelegate;
	/// <summary>
	/// This is true from showMes until a click or discard. closeMes uses it to ignore items that
	/// are not on screen.
	/// </summary>
	bool _m_bIsShow;

	// -------------------------------
	// 公有函数
	// -------------------------------
	public LANRARIAMesItem_TwoBtn(string _mes, string _leftBtnTxt, System.Action _clickLeftBtnDelegate, string _rightBtnTxt, System.Action _clickRightBtnDelegate)
	{
		_m_sMes = _mes;
		_m_sLeftBtnTxt = _leftBtnTxt;
		_m_sRightBtnTxt = _rightBtnTxt;
		_m_dLeftBtnDelegate = _clickLeftBtnDelegate;
		_m_dRightBtnDelegate = _clickRightBtnDelegate;
		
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
		WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.loadAndShowWnd(_m_sMes, _m_sLeftBtnTxt, _onClickLeft, _m_sRightBtnTxt, _onClickRight);
	}
	// -------------------------------
	public void closeMes(System.Action _dealDelegate)
	{
		if(_m_bIsShow == false)
		{
			return;
		}
		// The window runs _dealDelegate, not the left or right callback, so this item's stored
		// callbacks stay unused. Passing null closes the window without running anything.
		WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.comfirmMes(_dealDelegate);
	}
	// -------------------------------
	protected void _onClickLeft()
	{
		_m_bIsShow = false;
		if(_m_dLeftBtnDelegate != null)
		{
			_m_dLeftBtnDelegate();
		}
		
		// Both callbacks are dropped, not just the one that ran, so a late click on the other
		// button does nothing.
		_m_dLeftBtnDelegate = null;
		_m_dRightBtnDelegate = null;
	}
	protected void _onClickRight()
	{
		_m_bIsShow = false;
		if(_m_dRightBtnDelegate != null)
		{
			_m_dRightBtnDelegate();
		}
		
		// This matches _onClickLeft: after either click neither callback can run again.
		_m_dLeftBtnDelegate = null;
		_m_dRightBtnDelegate = null;
	}
	// -------------------------------
	public void discard()
	{
		_m_bIsShow = false;
		_m_dLeftBtnDelegate = null;
		_m_dRightBtnDelegate = null;
		
		WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.discard();
	}
}
