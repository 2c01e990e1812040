/*
 * Binds the library's grid-item window base to this game's UI resources by supplying the shared
 * default replace texture and the game's texture cache manager.
 */
using UnityEngine;

using GarvaFen;

public abstract class _AWCGGGUIBasicGridItemWnd<T> : _ATALUGUIBasicGridItemWnd<T> where T : _TALUGUIMonoGridItem
{
    protected _AWCGGGUIBasicGridItemWnd(T _wnd) : base(_wnd) { }

    protected override Texture _defaultReplaceTexture
    {
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return WCGGGUITextureCacheMgr.instance; }
    }
}
