/*
 * Loads one battle face prefab from an asset bundle and keeps a single instance of it. The base
 * load object drives the cycle: _loadOp asks the shared resource core for the bundle at assetPath,
 * with _loadUIDelegate as the callback. That callback instantiates the wndObjName prefab into
 * goFace and marks loading done. _discard releases the instance.
 */
using UnityEngine;
using GarvaFen;

public class WCGGBattleAddFaceLoadInfo : _AALBasicLoadObj
{
	private int _m_iOpSerialize;
	private GameObject _m_goFace;
	private WCGBattleFaceResPathInfo _m_niFaceAssetInfo;

	public WCGGBattleAddFaceLoadInfo(WCGBattleFaceResPathInfo _pathInfo)
	{
		_m_niFaceAssetInfo = _pathInfo;
	}

	public GameObject goFace { get { return _m_goFace; } }

	protected override void _loadOp()
	{
		WCGGameResCore.instance.loadAsset(_m_niFaceAssetInfo.assetPath, _loadUIDelegate);
	}

	protected override void _discard()
	{
		ALCommon.releaseGameObj(_m_goFace);
		_m_goFace = null;
	}

	protected void _loadUIDelegate(bool _isSuc, ALAssetBundleObj _assetObj)
	{
		// A failed bundle load still calls _setLoadDone, so loading completes with goFace left
		// null.
		if (_isSuc == false)
		{
			Debug.LogError("Load GUI Assset: " + _m_niFaceAssetInfo.assetPath + " res file load fail!");
			_setLoadDone();
			return;
		}

		GameObject uiPrefObj = _assetObj.load(_m_niFaceAssetInfo.wndObjName) as GameObject;
		if (uiPrefObj == null)
		{
			Debug.LogError("load res: " + _m_niFaceAssetInfo.wndObjName + " error!");
			return;
		}

		_m_goFace = GameObject.Instantiate(uiPrefObj) as GameObject;
		_m_goFace.transform.localPosition = Vector3.zero;
		_m_goFace.transform.localScale = new Vector3(1, 1, 1);

		_setLoadDone();
	}
}
