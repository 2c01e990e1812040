/*
 * A sub-prefab window built from a sub-prefab info record, exposed through prefabInfo. Its discard
 * hook only clears that reference.
 */
using UnityEngine;
using GarvaFen;

public class WCGSubPrefabConditionSubItem : WCGGGUIWndSubPrefab
{
	WCGGGUISubPrefabInfo _m_piPrefabInfo;

	public WCGSubPrefabConditionSubItem (WCGGGUISubPrefabInfo _info) : base(_info.assetPath, _info.wndObjName, _info.parentObj)
	{
		this._m_piPrefabInfo = _info;
	}

	public WCGGGUISubPrefabInfo prefabInfo { get { return this._m_piPrefabInfo; } }

	protected override void _onDiscard ()
	{
		this._m_piPrefabInfo = null;
	}
}
