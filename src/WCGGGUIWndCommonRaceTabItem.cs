/*
 * Binds a race tab view to its race card and to two optional red tips, and forwards select-button
 * clicks to a delegate the caller sets. Init builds each red-tip wrapper only when its view
 * component exists, hooks the select button, and looks up the race card by the view's race id.
 * Reset and discard pass straight through to whichever red tips were built. showRedTip lights at
 * most one of the two tips, and a new-unlock mark wins over a can-upgrade mark.
 */
using UnityEngine;

public class WCGGGUIWndCommonRaceTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonRaceTabItem> {

	private System.Action<WCGGGUIWndCommonRaceTabItem> _m_dClickDelegate;
	private WCGGGUIWndCommonRedTip _m_wCardCanUpgradeRedTipWnd;
	private WCGGGUIWndCommonRedTip _m_wCardNewUnlockRedTipWnd;
	private WCGRaceCardInfo _m_rciRaceCard;

	public WCGGGUIWndCommonRaceTabItem(WCGGGUIMonoCommonRaceTabItem _wnd) : base(_wnd) {
		_m_dClickDelegate = null;
	}

	/// <summary>
	/// Returns 0 when no view is bound.
	/// </summary>
	public long RaceID {
		get {
			if (null == wnd) {
				return 0;
			}
			return wnd.raceId;
		}
	}

	public WCGRaceCardInfo raceCard {
		get {
			return _m_rciRaceCard;
		}
	}

	public System.Action<WCGGGUIWndCommonRaceTabItem> clickDelegate {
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
		if (null != _m_wCardCanUpgradeRedTipWnd) {
			_m_wCardCanUpgradeRedTipWnd.resetWnd();
		}

		if (null != _m_wCardNewUnlockRedTipWnd) {
			_m_wCardNewUnlockRedTipWnd.resetWnd();
		}
	}
	
	protected override void _onDiscard() {
		_m_dClickDelegate = null;
		if (null != _m_wCardCanUpgradeRedTipWnd) {
			_m_wCardCanUpgradeRedTipWnd.discard();
		}
		_m_wCardCanUpgradeRedTipWnd = null;

		if (null != _m_wCardNewUnlockRedTipWnd) {
			_m_wCardNewUnlockRedTipWnd.discard();
		}
		_m_wCardNewUnlockRedTipWnd = null;
	}
	
	protected override void _onWndInitDone() {

		if (null == wnd) {
			return;
		}

		if (null != wnd.monoAtlasCanUpgradeRedTip) {
			_m_wCardCanUpgradeRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoAtlasCanUpgradeRedTip);
		}

		if (null != wnd.monoAtlasNewUnlockRedTip) {
			_m_wCardNewUnlockRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoAtlasNewUnlockRedTip);
		}

		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);

		// raceCard is assigned only here, so it reads null until init has run.
		_m_rciRaceCard = WCGSingleton<WCGCardInfoMgr>.instance.getRaceCard(wnd.raceId);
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
		if (null != _m_dClickDelegate) {
			_m_dClickDelegate.Invoke(this);
		}
	}

	/// <summary>
	/// Runs the same path as a real click, with a null GameObject that the handler ignores.
	/// </summary>
	public void clickSelectButton() {
		_onClickSelectButton(null);
	}

	/// <summary>
	/// The upgrade tip is lit only when no new unlock is flagged. For example, a new unlock plus an
	/// upgradable card sets the new-unlock tip to 1 and the upgrade tip to 0.
	/// </summary>
	public void showRedTip() {
		_showCardNewUnlockRedTip(
			delegate (bool show) {
				_showCardCanUpgradeRedTip(show);
			}
			);
	}

	private void _showCardNewUnlockRedTip(System.Action<bool> _action) {
		// Without a new-unlock tip, the upgrade check result goes straight to the callback.
		if (null == _m_wCardNewUnlockRedTipWnd) {
			if (null != _action) {
				_action.Invoke( WCGSingleton<WCGCardInfoMgr>.instance.checkHasCardCanUpdate(wnd.raceId) );
			}
			return;
		}

		bool isHadNewUnlocked =  WCGSingleton<WCGCardInfoMgr>.instance.checkHasNewCardUnlock(wnd.raceId);

		_m_wCardNewUnlockRedTipWnd.showRedTipNum( isHadNewUnlocked ? 1 : 0 );

		if (null != _action) {
			// Passing false while the new-unlock tip is lit keeps the two tips from showing
			// together.
			_action.Invoke(isHadNewUnlocked ? false : WCGSingleton<WCGCardInfoMgr>.instance.checkHasCardCanUpdate(wnd.raceId));
		}
	}

	private void _showCardCanUpgradeRedTip(bool _show) {
		if (null == _m_wCardCanUpgradeRedTipWnd) {
			return;
		}
		
		_m_wCardCanUpgradeRedTipWnd.showRedTipNum( _show ? 1 : 0 );
	}
}
