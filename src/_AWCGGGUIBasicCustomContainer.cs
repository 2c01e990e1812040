/*
 * Adapts the library's custom-container window to this game by supplying the shared default
 * replace texture and the game's texture cache manager. The layer chosen by a subclass is passed
 * straight to the base, and the type constraints tie the item window to its item mono.
 */
using GarvaFen;
using UnityEngine;

public abstract class _AWCGGGUIBasicCustomContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    : _ATALUGUIWndBasicCustomContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    where _T_ITEM_MONO : _AALBasicUIWndMono
    where _T_CONTAINER_MONO : _TALUGUIMonoCustomContainerWnd
    where _T_ITEM_WND : _ATALBasicUISubWnd<_T_ITEM_MONO>
{
    protected _AWCGGGUIBasicCustomContainer(EALUIWndLayer _layer) : base(_layer) { }

    protected override Texture _defaultReplaceTexture
    {
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return WCGGGUITextureCacheMgr.instance; }
    }
}
