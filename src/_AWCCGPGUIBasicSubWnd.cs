/*
 * A sub-window base that supplies the login common info's default texture as its replacement
 * texture and returns no texture cache manager.
 */
using GarvaFen;
using UnityEngine;

public abstract class _AWCCGPGUIBasicSubWnd<T> : _ATALBasicUISubWnd<T> where T : _AALBasicUIWndMono
{
    public _AWCCGPGUIBasicSubWnd(T _wnd) : base(_wnd)
    {
    }

    protected override Texture _defaultReplaceTexture
    {
        get { return WCGPLoginCommonInfo.instance.obj.defaultTexture; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        // Returns null, so no cache manager is supplied for this window type.
        get { return null; }
    }
}
