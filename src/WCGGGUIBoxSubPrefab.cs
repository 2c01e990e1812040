/*
 * Wraps a box sub-prefab that loads on demand. The constructor takes the asset path and object
 * name from a WCGCommonAssetPathInfo. The overridden properties hand those, the game resource
 * core, a default replacement texture and the texture cache manager to the generic base class,
 * which does the loading. The quality given at construction is kept so a caller can check whether
 * the loaded box still matches new goods. setBoxItem writes the item count label once the window
 * exists.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIBoxSubPrefab : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoBoxSubPrefab>
{
    private string _m_sAssetPath;
    private string _m_sObjName;

    private EWCGQuality _m_eQuality;

    public WCGGGUIBoxSubPrefab(WCGCommonAssetPathInfo _assetPathInfo, Transform _parent, EWCGQuality _quality) : base(_parent)
    {
        _m_sAssetPath = _assetPathInfo.assetPath;
        _m_sObjName = _assetPathInfo.wndObjName;
        _m_eQuality = _quality;
    }

    public EWCGQuality quality
    {
        get
        {
            return _m_eQuality;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return _m_sAssetPath;
        }
    }
    protected override string _monoObjName
    {
        get
        {
            return _m_sObjName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override Texture _defaultReplaceTexture
    {
        get
        {
            return WCGGameCommonInfo.instance.obj.defaultTexture;
        }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get
        {
            return WCGGGUITextureCacheMgr.instance;
        }
    }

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
        
    }

    public void setBoxItem(ItemData _item)
    {
        // Returns without effect while wnd is still null (prefab not loaded) or no item is given,
        // so calling it before the load callback changes nothing.
        if(wnd == null ||_item == null)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtFixItemCount, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum", _item.getCount()));
    }
}
