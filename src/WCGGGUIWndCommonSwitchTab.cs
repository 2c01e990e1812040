/*
 * Switch tab that forwards select-button clicks to a public delegate, passing itself. IsOn reads
 * the view's flag and is false when no view is bound, while setSelected sets the toggle directly.
 */
using UnityEngine;

public class WCGGGUIWndCommonSwitchTab : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonSwitchTab> {

	/// <summary>
	/// The caller assigns this field directly, and the tab passes itself on each click.
	/// </summary>
	public System.Action<WCGGGUIWndCommonSwitchTab> clickDelegate;

	public WCGGGUIWndCommonSwitchTab(WCGGGUIMonoCommonSwitchTab _wnd) : base(_wnd) {
		clickDelegate = null;
	}

	public bool IsOn {
		get {
			if (null == wnd) {
				return false;
			}
			return wnd.isOn;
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

	public void setSelected(bool _isSelect) {
		if (null == wnd) {
			return;
		}
		if (null != wnd.tgeSelect) {
			wnd.tgeSelect.isOn = _isSelect;
		}
	}

	private void _onClickSelectButton (GameObject _go) {
		if (null != clickDelegate) {
			clickDelegate.Invoke(this);
		}
	}
}
