/*
 * Binds the library's sub-prefab window base to this game's UI resources by supplying the shared
 * default replace texture and the game's texture cache manager.
 */
using GarvaFen;
using UnityEngine;

public abstract class _AWCCGGGUIBasicSubPrefabWnd<T> : _ATALBasicUISubPrefabWnd<T> where T : _AALBasicUIWndMono
{
    public _AWCCGGGUIBasicSubPrefabWnd(T _wnd) : base(_wnd) { }

    protected override Texture _defaultReplaceTexture
    {
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return WCGGGUITextureCacheMgr.instance; }
    }
}
