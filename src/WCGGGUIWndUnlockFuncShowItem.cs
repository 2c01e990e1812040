/*
 * A grid item shows one unlocked function's name and icon texture. The texture wrapper is built at
 * init when the mono has an icon, and freed on reset and discard. setFuncRef fills both fields,
 * then hides the item so a later showWnd can reveal it.
 */
using UnityEngine;

public class WCGGGUIWndUnlockFuncShowItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoUnlockFuncShowItem> {
	private WCGGuiWndTexture _m_wTexture;

	public WCGGGUIWndUnlockFuncShowItem(WCGGGUIMonoUnlockFuncShowItem _wnd) : base(_wnd) { }

	protected override void _onShowWnd() {
		
	}

	protected override void _onHideWnd() {
		
	}

	protected override void _onReset() {
		if (null != _m_wTexture) {
			// Reset frees the texture but keeps the wrapper for reuse; discard also drops the
			// wrapper.
			_m_wTexture.discardTexture();
		}
	}

	protected override void _onDiscard() {
		if (null != _m_wTexture) {
			_m_wTexture.discardTexture();
		}

		_m_wTexture = null;
	}

	protected override void _onWndInitDone() {
		if (null == wnd) {
			return;
		}

		if (null != wnd.funcIcon) {
			_m_wTexture = new WCGGuiWndTexture(wnd.funcIcon);
		}
	}

	public void setFuncRef(string _name,WCGGTextureIndex _index) {
		GarvaFen.ALUGUICommon.setLabelTxt(wnd.funcName,_name);
		if (null != _m_wTexture) {
			_m_wTexture.setTexture(_index);
		}

		hideWnd();
	}
}
