/*
 * Wraps a prefab-show view as a sub-window. Its show, hide, reset, discard and init hooks all do
 * nothing.
 */
using UnityEngine;

public class WCGGGUIWndCommonPrefabShow : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonPrefabShow> {

	public WCGGGUIWndCommonPrefabShow(WCGGGUIMonoCommonPrefabShow _wnd) : base(_wnd) {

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

	}
}
