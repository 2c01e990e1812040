/*
 * Tab item that passes itself to a caller-set delegate on each select-button click. It also lets
 * the caller set its toggle state without raising a click. Open mirrors the view's open flag and
 * reads false when no view is bound.
 */
using UnityEngine;

public class WCGGGUIWndCommonShowBattleCardLevelTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonShowBattleCardLevelTabItem> {

	private System.Action<WCGGGUIWndCommonShowBattleCardLevelTabItem> _m_dClickDelegate;

	public WCGGGUIWndCommonShowBattleCardLevelTabItem(WCGGGUIMonoCommonShowBattleCardLevelTabItem _wnd) : base(_wnd) {
		_m_dClickDelegate = null;
	}

	public bool Open {
		get {
			if (null == wnd) {
				return false;
			}
			return wnd.open;
		}
	}

	public System.Action<WCGGGUIWndCommonShowBattleCardLevelTabItem> clickDelegate {
		get {
			return _m_dClickDelegate;
		}
		set {
			_m_dClickDelegate = value;
		}
	}

	
	protected override void _onShowWnd() {
		
	}
	
	protected override void _onHideWnd() {
		
	}
	
	protected override void _onReset() {
		
	}
	
	protected override void _onDiscard() {
		// Dropping the delegate means any later click invokes nothing.
		_m_dClickDelegate = null;
	}
	
	protected override void _onWndInitDone() {
		if (null == wnd) {
			return;
		}

		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);

	}

	/// <summary>
	/// Only the toggle's isOn changes here, and clickDelegate is not invoked.
	/// </summary>
	public void setSelected(bool _isSelect) {
		if (null == wnd) {
			return;
		}
		if (null != wnd.tgeSelect) {
			wnd.tgeSelect.isOn = _isSelect;
		}
	}

	private void _onClickSelectButton (GameObject _go) {
		if (null != _m_dClickDelegate) {
			_m_dClickDelegate.Invoke(this);
		}
	}
}
