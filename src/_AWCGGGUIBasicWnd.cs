/*
 * Gives this game's layered windows the common default replacement texture and the game's UI
 * texture cache manager.
 */
using UnityEngine;
using GarvaFen;

public abstract class _AWCGGGUIBasicWnd<T> : _ATALBasicUIWnd<T>
	where T : _AALBasicUIWndMono
{
	protected _AWCGGGUIBasicWnd(EALUIWndLayer _layer) : base(_layer) { }

	protected override Texture _defaultReplaceTexture { get { return WCGGameCommonInfo.instance.obj.defaultTexture; } }
	protected override _AALUITextureCacheMgr _textureCacheMgr { get { return WCGGGUITextureCacheMgr.instance; } }
}
