/*
 * Holds a remote effect prefab component in a sub-prefab container and exposes it through wnd,
 * adding no behaviour of its own.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 特效 组件.
/// </summary>
public class WCGSubPrefabRemoteEffectWndSubInfo : WCGSubPrefabWndContainer
{
	WCGGGUIMonoRemoteEffectPrefab _m_wnd;
	
	public WCGSubPrefabRemoteEffectWndSubInfo (WCGGGUIMonoRemoteEffectPrefab _wnd)
	{
		this._m_wnd = _wnd;
	}
	
	public WCGGGUIMonoRemoteEffectPrefab wnd { get { return this._m_wnd; } }
}
