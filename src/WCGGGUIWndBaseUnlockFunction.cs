/*
 * Two window wrappers react in the same way to a function's unlock state: one is built on the
 * plain unlock-function item base and one on the prefab item base. On a view change, a function
 * still locked shows a tip with the level it unlocks at, and a first-time unlock passes the
 * frame's delta time to the unlock manager. A click on the first-show button is reported to the
 * same manager.
 */
using GarvaFen;

public class WCGGGUIWndBaseUnlockFunction : _ATWCGGGUIWndUnlockFuncItem<WCGGGUIMonoBaseUnlockFuncItem> {
	public WCGGGUIWndBaseUnlockFunction(WCGGGUIMonoBaseUnlockFuncItem _wnd) : base(_wnd) { }

	public override void _onChgViewDeal(float _delatTime = 0) {
		if (null != wnd) {
			if (_m_eUnlockType == EWCGUnlockType.SHOW_LOCK) {
				// The translated tip text is used as a string.Format template, and the unlock
				// manager's level for this function fills its first placeholder.
				ALUGUICommon.setLabelTxt(wnd.waitUnlockShowText, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_fuc_ui_tip"),WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(_m_eUnlockFuncType)));
			}else if (_m_eUnlockType == EWCGUnlockType.FIRST_UNLOCK) {
				// For a first unlock, the per-frame work is left to the unlock manager. This
				// wrapper only forwards the function type and the delta time.
				WCGSingleton<WCGUnlockFuncMgr>.instance.afterFirstUnlockShowDeal(_m_eUnlockFuncType,_delatTime);
			}
		}
	}
	
	public override void _onFirstShowBtnClick() {
		WCGSingleton<WCGUnlockFuncMgr>.instance.firstClickDown(_m_eUnlockFuncType);
	}
}

public class WCGGGUIWndBaseUnlockFunctionPrefabWnd : _ATWCGGGUIWndUnlockFuncPrefabItem<WCGGGUIMonoBaseUnlockFuncItem> {
	public WCGGGUIWndBaseUnlockFunctionPrefabWnd(WCGGGUIMonoBaseUnlockFuncItem _wnd) : base(_wnd) { }
	
	/// <summary>
	/// Same body as _onChgViewDeal in WCGGGUIWndBaseUnlockFunction. Only the base class differs.
	/// </summary>
	public override void _onChgViewDeal(float _delatTime = 0) {
		if (null != wnd) {
			if (_m_eUnlockType == EWCGUnlockType.SHOW_LOCK) {
				ALUGUICommon.setLabelTxt(wnd.waitUnlockShowText, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_fuc_ui_tip"),WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(_m_eUnlockFuncType)));
			}else if (_m_eUnlockType == EWCGUnlockType.FIRST_UNLOCK) {
				WCGSingleton<WCGUnlockFuncMgr>.instance.afterFirstUnlockShowDeal(_m_eUnlockFuncType,_delatTime);
			}
		}
	}

	public override void _onFirstShowBtnClick() {
		WCGSingleton<WCGUnlockFuncMgr>.instance.firstClickDown(_m_eUnlockFuncType);
	}
}
