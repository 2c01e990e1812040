/*
 * A scrollable grid window base that passes its UI layer through to the generic grid. It supplies
 * the login common info's default texture as its replacement texture and returns null for the
 * texture cache manager, as the item base does.
 */
using GarvaFen;
using UnityEngine;

/**
 * @brief 用于滚动条可滑动headTail的列表
 */
public abstract class _AWCGPGUIBasicGridWnd<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND> : _AALUGUIBasicGridWnd<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    where _T_ITEM_MONO : _TALUGUIMonoGridItem where _T_CONTAINER_MONO : _TALUGUIMonoGridWnd<_T_ITEM_MONO>
    where _T_ITEM_WND : _ATALUGUIBasicGridItemWnd<_T_ITEM_MONO>
{
    /// <summary>
    /// Derived windows pick their layer here; for example, the account grid passes ADDITION.
    /// </summary>
    protected _AWCGPGUIBasicGridWnd(EALUIWndLayer _layer) : base(_layer)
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
