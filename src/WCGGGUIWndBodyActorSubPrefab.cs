/*
 * Wraps a loaded body-actor prefab as a sub window under a given parent transform, keeping the
 * card id it belongs to and a sorting offset. The constructor copies the asset path and object
 * name from the path info. The overriding properties pass these, along with the shared resource
 * core, default texture and texture cache manager, to the base loader. Once the prefab's window is
 * ready, every listed sprite and particle renderer is shifted by the offset, so the whole actor
 * moves as one block in draw order.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBodyActorSubPrefab : GarvaFen._ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoBodyActorItem>
{
    private string _m_sAssetPath;
    private string _m_sObjName;
    private long _m_lCardId;
    /// <summary>
    /// Offset added to each renderer's own sortingOrder rather than replacing it.
    /// </summary>
    private int _m_iOrderInLayer;

    public WCGGGUIWndBodyActorSubPrefab(WCGCommonAssetPathInfo _assetPathInfo, Transform _parent, long _cardId, int _orderInLayer)
        : base(_parent)
    {
        _m_sAssetPath = _assetPathInfo.assetPath;
        _m_sObjName = _assetPathInfo.wndObjName;
        _m_lCardId = _cardId;
        _m_iOrderInLayer = _orderInLayer;
    }

    public long cardId { get { return _m_lCardId; } }
    protected override string _monoAssetPath { get { return _m_sAssetPath; } }
    protected override string _monoObjName { get { return _m_sObjName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    protected override Texture _defaultReplaceTexture { get { return WCGGameCommonInfo.instance.obj.defaultTexture; } }
    protected override _AALUITextureCacheMgr _textureCacheMgr { get { return WCGGGUITextureCacheMgr.instance; } }

    protected override void _onReset()
    {

    }

    protected override void _onDiscard()
    {

    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onWndInitDone()
    {
        // Nothing is shifted if the prefab produced no window.
        if (null == wnd) return;
        //spriteRenderer
        if (null != wnd.srSpriteRendererList)
        {
            SpriteRenderer renderer = null;
            for (int i = 0; i < wnd.srSpriteRendererList.Count; ++i)
            {
                renderer = wnd.srSpriteRendererList[i];
                if (null == renderer) continue;
                // Adding instead of assigning keeps the prefab's internal ordering: with an offset
                // of 100, renderers at 0 and 2 become 100 and 102.
                renderer.sortingOrder = _m_iOrderInLayer + renderer.sortingOrder;
            }
        }

        //particleSysRendererList
        if (null != wnd.particleSysRendererList)
        {
            // Null entries in either list are skipped without stopping the loop.
            Renderer renderer = null;
            for (int i = 0; i < wnd.particleSysRendererList.Count; ++i)
            {
                renderer = wnd.particleSysRendererList[i];
                if (null == renderer) continue;
                renderer.sortingOrder = _m_iOrderInLayer + renderer.sortingOrder;
            }
        }
    }
}
