/*
 * Binds the library's sub-window base to this game's UI resources by supplying the shared default
 * replace texture and the game's texture cache manager.
 */
using GarvaFen;
using UnityEngine;

public abstract class _AWCCGGGUIBasicSubWnd<T> : _ATALBasicUISubWnd<T> where T : _AALBasicUIWndMono
{
    public _AWCCGGGUIBasicSubWnd(T _wnd) : base(_wnd) { }

    protected override Texture _defaultReplaceTexture
    {
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return WCGGGUITextureCacheMgr.instance; }
    }
}
