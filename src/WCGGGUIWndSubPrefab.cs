/*
 * A sub-window loaded from a prefab by asset path and object name under a parent transform. It
 * gives the base loader these two values plus the game's resource core, default replacement
 * texture and texture cache. Its show, hide, reset, discard and init hooks are empty, so
 * subclasses or the base class supply any behaviour.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndSubPrefab : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoSubPrefabMono> {
	// Fields
	// =================================================
	private string	_m_sAssetPath, _m_sObjName;

	// Methods
	// =================================================
	public WCGGGUIWndSubPrefab (WCGCommonAssetPathInfo _assetPathInfo, Transform _parent) : base(_parent) {
		// Path and name are read from the info object once, so later reassignments on it do not
		// reach this window.
		this._m_sAssetPath = _assetPathInfo.assetPath;
		this._m_sObjName = _assetPathInfo.wndObjName;
	} 

	public WCGGGUIWndSubPrefab (string _monoAssetPath, string _monoObjName, Transform _parent) : base(_parent) {
		this._m_sAssetPath = _monoAssetPath;
		this._m_sObjName = _monoObjName;
	}

	public string ObjName { get { return this._m_sObjName; } }
	// =============================================
	// MARK: Override

	protected override string _monoAssetPath { get { return this._m_sAssetPath; } }
	protected override string _monoObjName { get { return this._m_sObjName; } }

	protected override ALResourceCore _resourceCore {
		get { return WCGGameResCore.instance; }
	}
	protected override Texture _defaultReplaceTexture {
		get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
	}
	protected override _AALUITextureCacheMgr _textureCacheMgr {
		get { return WCGGGUITextureCacheMgr.instance; }
	}

	protected override void _onShowWnd () {
	}
	
	protected override void _onHideWnd () {
	}
	
	protected override void _onReset () {
	}
	
	protected override void _onDiscard () {
	}
	
	protected override void _onWndInitDone () {
	}
}
