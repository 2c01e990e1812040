/*
 * Tab button that shows either its normal object or its highlight object by scaling one to 1 and
 * the other to 0. It can also carry an optional red tip. A click selects the tab first and then
 * calls the caller's clickEvent with the clicked button.
 */
using UnityEngine;

public class WCGGGUIWndCommonTab : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonTab> {

	private System.Action<GameObject> _m_dClickEvent;
	private WCGGGUIWndCommonRedTip _m_wRedTip;

	public WCGGGUIWndCommonTab (WCGGGUIMonoCommonTab _wnd) : base(_wnd) {

	}

	public System.Action<GameObject> clickEvent {
		get {
			return _m_dClickEvent;
		}
		set {
			_m_dClickEvent = value;
		}
	}

	protected override void _onDiscard() {
		_m_dClickEvent = null;
	}

	protected override void _onHideWnd() {
		
	}

	protected override void _onReset() {

	}

	protected override void _onShowWnd() {

	}

	protected override void _onWndInitDone() {

		if (null != wnd.redTip) {
			_m_wRedTip = new WCGGGUIWndCommonRedTip(wnd.redTip);
		}

		GarvaFen.ALUGUICommon.combineBtnClick(wnd.clickBtn, _onBtnClicked);
	}

	private void _onBtnClicked(GameObject _btn) {
		// Only this tab is highlighted here, and no other tab is touched.
		setState(true);
		if (null != _m_dClickEvent) {
			_m_dClickEvent.Invoke(_btn);
		}
	}
		
	public void setState(bool _isSelected) {

		if (null != wnd.normal) {
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.normal, _isSelected ? 0 : 1);
		}

		if (null != wnd.highlight) {
			GarvaFen.ALUGUICommon.setUIObjScale(wnd.highlight, _isSelected ? 1 : 0);
		}
	}

	/// <summary>
	/// Does nothing when the view had no red tip at init.
	/// </summary>
	public void setRedTip(int _tipNum) {
		if (null != _m_wRedTip) {
			_m_wRedTip.showRedTipNum(_tipNum);
		}
	}
}
