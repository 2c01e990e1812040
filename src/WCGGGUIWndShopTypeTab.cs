/*
 * A shop tab that reports clicks through clickSelectDelegate and can own a shop bar window tied to
 * its selection. When built with asset info and a parent transform, the first selection creates
 * and loads the bar, later selections show it, and deselection hides it. setSelected updates the
 * base toggle first and then drives the bar. Discard clears the delegate and discards the bar.
 */
using System;
using UnityEngine;
using GarvaFen;

//#################################################################
/// <summary>
/// 商店分页
/// </summary>
public class WCGGGUIWndShopTypeTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle> {
	// Fields
	private EWCGShopType	_m_eTabType;
	private WCGGGUIWndCommmonShopBar	_m_wShopBar;
	private WCGCommonAssetPathInfo		_m_asiShopBarAssetInfo;
	private Transform		_m_tLoadedWndParent;
	private bool			_m_bIsLoadedShop;
	
	/// <summary>
	/// Set by the owner; clicks are ignored while it is null.
	/// </summary>
	public Action<WCGGGUIWndShopTypeTab> clickSelectDelegate;

	public WCGGGUIWndShopTypeTab(WCGGGUIShopTabMono _shopTab) : base (_shopTab.monoTab) {
		this._m_eTabType = _shopTab.type;
		this._m_asiShopBarAssetInfo = null;
		this._m_tLoadedWndParent = null;
		this._m_bIsLoadedShop = false;
	}

	public WCGGGUIWndShopTypeTab (WCGGGUIShopTabLoadInfoMono _shopTab, WCGCommonAssetPathInfo _assetInfo, Transform _loadedWndParent) : base (_shopTab.monoTab) {
		this._m_eTabType = _shopTab.type;
		this._m_asiShopBarAssetInfo = _assetInfo;
		this._m_tLoadedWndParent = _loadedWndParent;
		// isLoadShop is true only with non-null asset info, a non-empty path and object name, and
		// a parent. The first constructor always leaves it false.
		this._m_bIsLoadedShop = (_assetInfo!=null) && !string.IsNullOrEmpty(this._m_asiShopBarAssetInfo.assetPath) && !string.IsNullOrEmpty(this._m_asiShopBarAssetInfo.wndObjName) && (null!=this._m_tLoadedWndParent);
	}

	public EWCGShopType tabType { get { return this._m_eTabType; } }

	public bool isLoadShop { get { return this._m_bIsLoadedShop; } }

	protected override void _onDiscard() {
		base._onDiscard();
		this.clickSelectDelegate = null;
		if (null != this._m_wShopBar) {
			this._m_wShopBar.discard();
		}
		this._m_wShopBar = null;
	}

	protected override void _onClickSelectButton (GameObject _go) {
		if (null!=this.clickSelectDelegate) {
			this.clickSelectDelegate(this);
		}
	}

	public override void setSelected(bool _isSelect) {
		base.setSelected(_isSelect);
		// Tabs without asset info or a parent only change toggle state when selected.
		if (null == this._m_asiShopBarAssetInfo || null == this._m_tLoadedWndParent) {
			return;
		}
		if (_isSelect) {
			this._showShopBar();
		} else {
			this._hideShopBar();
		}
	}

	private void _showShopBar () {
		if (null != this._m_wShopBar) {
			this._m_wShopBar.showWnd();
		} else {
			this._loadShopBarWnd();
		}
	}

	private void _hideShopBar () {
		if (null != this._m_wShopBar) {
			this._m_wShopBar.hideWnd();
		}
	}

	private void _loadShopBarWnd () {
		// If this returns early, no bar is stored, so the next selection tries the load again.
		if (null==this.wnd || null == this._m_asiShopBarAssetInfo || string.IsNullOrEmpty(this._m_asiShopBarAssetInfo.assetPath) || string.IsNullOrEmpty(this._m_asiShopBarAssetInfo.wndObjName)) {
			return;
		}
		// The bar is stored before loading finishes, so a second selection during loading calls
		// showWnd on it instead of creating another.
		this._m_wShopBar = new WCGGGUIWndCommmonShopBar (this._m_asiShopBarAssetInfo, this._m_tLoadedWndParent, this._m_eTabType);
		this._m_wShopBar.load((Action)(()=>{
			this._m_wShopBar.showWnd();
		}));
	}
}
