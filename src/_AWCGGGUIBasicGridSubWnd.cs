/*
 * Adapts the library's grid sub-window to this game by supplying the shared default replace
 * texture and the game's texture cache manager. The constraints require the container mono to be a
 * grid of the same item mono that the item window wraps.
 */
using GarvaFen;
using UnityEngine;

public abstract class _AWCGGGUIBasicGridSubWnd<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    : _AALUGUIBasicGridSubWnd<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    where _T_ITEM_MONO : _TALUGUIMonoGridItem
    where _T_CONTAINER_MONO : _TALUGUIMonoGridWnd<_T_ITEM_MONO>
    where _T_ITEM_WND : _ATALUGUIBasicGridItemWnd<_T_ITEM_MONO>
{
    protected _AWCGGGUIBasicGridSubWnd(_T_CONTAINER_MONO _wnd) : base(_wnd) { }

    protected override Texture _defaultReplaceTexture
    {
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return WCGGGUITextureCacheMgr.instance; }
    }
}
