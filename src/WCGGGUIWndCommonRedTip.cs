/*
 * Concrete red-tip wrapper that binds the generic red-tip logic to the common red-tip view.
 */
using UnityEngine;

public class WCGGGUIWndCommonRedTip : _ATWCGGGUIWndRedTip<WCGGGUIMonoCommonRedTip> {
	public WCGGGUIWndCommonRedTip(WCGGGUIMonoCommonRedTip _wnd) : base(_wnd) {
		
	}
}
