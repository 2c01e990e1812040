/*
 * A base for full UI windows that passes the UI layer through to the generic window base. It
 * supplies the login default texture as its replacement texture and returns a null texture cache
 * manager.
 */
using GarvaFen;
using UnityEngine;

/**
 * @brief Wnd的基类，UI显示对象继承自这个，拥有wnd的所有生命周期
 */
public abstract class _AWCGPGUIBasicWnd<T> : _ATALBasicUIWnd<T> where T : _AALBasicUIWndMono
{
    protected _AWCGPGUIBasicWnd(EALUIWndLayer _layer) : base(_layer)
    {
    }

    protected override Texture _defaultReplaceTexture
    {
        get { return WCGPLoginCommonInfo.instance.obj.defaultTexture; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return null; }
    }
}
