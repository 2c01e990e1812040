/*
 * A grid item base meant for grid windows with the same mono type. It supplies the login default
 * texture as its replacement texture and returns a null texture cache manager.
 */
using GarvaFen;
using UnityEngine;

/**
 * @brief GridItem的基类，T与_AWCGPGUIBasicGridWnd的T一致
 */
public abstract class _AWCGPGUIBasicGridItemWnd<T> : _ATALUGUIBasicGridItemWnd<T> where T : _TALUGUIMonoGridItem
{
    protected _AWCGPGUIBasicGridItemWnd(T _wnd) : base(_wnd)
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
