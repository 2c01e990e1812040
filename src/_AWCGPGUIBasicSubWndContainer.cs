/*
 * A container base that manages several sub-windows of one kind built from a container mono. It
 * supplies the login default texture as its replacement texture and returns no texture cache
 * manager, like the other base windows here.
 */
using GarvaFen;
using UnityEngine;

/**
 * @brief 子wnd集合类，方便管理n个同类的wnd，用于加载显示预制体
 */
public abstract class _AWCGPGUIBasicSubWndContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    : _ATALUGUISubWndBasicContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    where _T_ITEM_MONO : _AALBasicUIWndMono where _T_CONTAINER_MONO : _TALUGUIMonoContainerWnd<_T_ITEM_MONO>
    where _T_ITEM_WND : _ATALBasicUISubWnd<_T_ITEM_MONO>
{
    /// <summary>
    /// The container mono is handed unchanged to the generic base.
    /// </summary>
    protected _AWCGPGUIBasicSubWndContainer(_T_CONTAINER_MONO _containerMono) : base(_containerMono)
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
