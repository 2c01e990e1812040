/*
 * Tab item whose select-button click calls a caller-set delegate with the item itself. Open
 * mirrors the view's open flag and is false when no view is bound. setSelected changes the toggle
 * without firing a click.
 */
using UnityEngine;

public class WCGGGUIWndCommonUsingThreadTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonUsingThreadTabItem> {

	private System.Action<WCGGGUIWndCommonUsingThreadTabItem> _m_dClickDelegate;

	public WCGGGUIWndCommonUsingThreadTabItem(WCGGGUIMonoCommonUsingThreadTabItem _wnd) : base(_wnd) {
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

	public System.Action<WCGGGUIWndCommonUsingThreadTabItem> clickDelegate {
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
		
	}
	
	protected override void _onWndInitDone() {
		if (null == wnd) {
			return;
		}

		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);

	}

	/// <summary>
	/// Leaves clickDelegate untouched and sets only the toggle's isOn.
	/// </summary>
	public void setSelected(bool _isSelect) {
		if (null == wnd) {
			return;
		}
		if (null != wnd.tgeSelect) {
			wnd.tgeSelect.isOn = _isSelect;
		}
	}

	/// <summary>
	/// With no delegate set, the click is ignored.
	/// </summary>
	private void _onClickSelectButton (GameObject _go) {
		if (null != _m_dClickDelegate) {
			_m_dClickDelegate.Invoke(this);
		}
	}
}
