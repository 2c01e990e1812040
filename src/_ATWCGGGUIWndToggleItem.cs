/*
 * Generic toggle item, shared by the common and test-battle toggles, that wires the view's select
 * button and an optional red tip at init. A click reports the toggle's would-be next state, the
 * negation of its current isOn, to clickDelegate. setSelected sets isOn without any callback.
 * Reset and discard pass through to the red tip when one was built.
 */
using UnityEngine;

public class _ATWCGGGUIWndToggleItem<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoCommonToggle {

	private System.Action<bool> _m_dClickDelegate;
	private WCGGGUIWndCommonRedTip _m_wRedTipWnd;

	public _ATWCGGGUIWndToggleItem(T _wnd) : base(_wnd){
		
	}

	public WCGGGUIWndCommonRedTip redTipWnd {
		get {
			return _m_wRedTipWnd;
		}
	}

	public System.Action<bool> clickDelegate {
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
		if (null != _m_wRedTipWnd) {
			_m_wRedTipWnd.resetWnd();
		}
	}
	
	protected override void _onDiscard() {
		if (null != _m_wRedTipWnd) {
			_m_wRedTipWnd.discard();
		}
		_m_wRedTipWnd = null;
		_m_dClickDelegate = null;
	}
	
	protected override void _onWndInitDone() {
		if (null == wnd) {
			return;
		}
		
		GarvaFen.ALUGUICommon.combineBtnClick(((WCGGGUIMonoCommonToggle)wnd).btnSelect, _onClickSelectButton);

		if (null != ((WCGGGUIMonoCommonToggle)wnd).monoRedTip) {
			_m_wRedTipWnd = new WCGGGUIWndCommonRedTip(((WCGGGUIMonoCommonToggle)wnd).monoRedTip);
		}
	}
	
	public virtual void setSelected(bool _isSelect) {
		if (null == wnd) {
			return;
		}
		if (null != ((WCGGGUIMonoCommonToggle)wnd).tgeSelect) {
			((WCGGGUIMonoCommonToggle)wnd).tgeSelect.isOn = _isSelect;
		}
	}
	
	protected virtual void _onClickSelectButton (GameObject _go) {
		if (null != _m_dClickDelegate) {
			// Reports the opposite of isOn, so isOn true passes false. tgeSelect must exist here,
			// unlike in setSelected.
			_m_dClickDelegate.Invoke(!(((WCGGGUIMonoCommonToggle)wnd).tgeSelect.isOn));
		}
	}
	
	/// <summary>
	/// Goes through the virtual handler, so a subclass override such as the test-battle toggle's
	/// applies.
	/// </summary>
	public void clickSelectButton() {
		_onClickSelectButton(null);
	}

	/// <summary>
	/// The toggle's screen rect, for tutorial notices pointing at it.
	/// </summary>
	public bool getUIRect(out Rect _rect) {
		return _structureRect(this, out _rect);
	}
	
	public void showRedTipNum(int _num) {
		if (null != _m_wRedTipWnd) {
			_m_wRedTipWnd.showRedTipNum(_num);
		}
	}
}
