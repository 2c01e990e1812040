/*
 * Shows one skin property row. setData writes the translated property name and its value into the
 * labels, then shows the row. It does nothing while the row has no window.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCardSkinAddProperItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardSkinAddProperItem>{

	public WCGGGUIWndCardSkinAddProperItem (WCGGGUIMonoCardSkinAddProperItem _wnd) : base(_wnd) { }

	protected override void _onShowWnd () {
	}

	protected override void _onHideWnd () {
	}

	protected override void _onReset () {
	}

	protected override void _onDiscard () {
	}

	protected override void _onWndInitDone () {
		if(null == wnd) {
			return;
		}
	}

	public void setData (WCGSkinPropertyTransInfo _info) {
		if (wnd == null)
			return;

		wnd.propertyText.setLabelTxt(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_info.key));
		wnd.propertyValueText.setLabelTxt(_info.num);
		showWnd ();
	}
}
