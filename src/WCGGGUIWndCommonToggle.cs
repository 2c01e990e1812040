/*
 * Concrete toggle item that binds the shared toggle behavior to the common toggle view.
 */
using UnityEngine;

public class WCGGGUIWndCommonToggle : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle> {

	public WCGGGUIWndCommonToggle(WCGGGUIMonoCommonToggle _wnd) : base(_wnd) {

	}
}
