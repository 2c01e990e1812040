/*
 * Wraps a population prefab whose asset path and object name are given at construction instead of
 * being fixed per class. This lets one wrapper type load whichever prefab a team's data names. The
 * base loader reads the path and name through the overridden properties, and setText writes into
 * the loaded prefab's label.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleFriendPopulationPrefab : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoBattleFriendPopulationPrefab> {

	string _m_sAssetPath;
	string _m_sObjName;
	public WCGGGUIWndBattleFriendPopulationPrefab (WCGCommonAssetPathInfo _assetPathInfo, Transform _parent) : base(_parent) { 
		_m_sAssetPath = _assetPathInfo.assetPath;
		_m_sObjName = _assetPathInfo.wndObjName;
	}

	protected override string _monoAssetPath {
		get {
			return _m_sAssetPath;
		}
	}

	protected override string _monoObjName {
		get {
			return _m_sObjName;
		}
	}
	
	/// <summary>
	/// 实现基类属性，提供数据资源管理类（WCGGame非UI的资源）。
	/// </summary>
	protected override ALResourceCore _resourceCore {
		get {
			return WCGGameResCore.instance;
		}
	}
	
	protected override Texture _defaultReplaceTexture {
		get {
			return WCGGameCommonInfo.instance.obj.defaultTexture;
		}
	}
	
	protected override _AALUITextureCacheMgr _textureCacheMgr {
		get {
			return WCGGGUITextureCacheMgr.instance;
		}
	}

	protected override void _onReset () {
	}

	protected override void _onDiscard () {
	}

	protected override void _onHideWnd () {
	}

	protected override void _onShowWnd () {
	}

	protected override void _onWndInitDone () {
	}

	public void setText(string _info) {
		// Until the prefab has loaded there is no window, so text set before then is dropped.
		if(null == wnd) {
			return;
		}

		wnd.populationText.setLabelTxt(_info);
	}
}
