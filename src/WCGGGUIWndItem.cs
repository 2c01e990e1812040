/*
 * A sub-window that loads its own prefab, from an asset path and object name given at
 * construction, and shows an item's name, count, texture icon, sprite icon and quality frame. Its
 * overrides supply the base loader with the game's resource core, a default texture and the
 * texture cache manager. Once the prefab is loaded, init wraps whichever icon components exist.
 * setItem then writes the labels and applies each icon only when its index is non-null and
 * enabled. The hero flag is only stored, for the owner to compare.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// UI部分加载prefab的物品展示窗口
/// </summary>
public class WCGGGUIWndItem : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoItem>
{
    // 资源路径
    private string _m_sAssetPath;
    // 物件名
    private string _m_sObjName;
    
    // 外貌材质
    private WCGGuiWndTexture _m_wTexIconWnd;
    private WCGGuiWndSprite _m_wIconWnd;
    private WCGGuiWndSprite _m_wQualityWnd;

    /// <summary>
    /// Fixed at construction. WCGGGUIWndNewCommonItem compares it to decide whether this window can
    /// be refilled or must be reloaded.
    /// </summary>
    private bool _m_bIsHero;

    public WCGGGUIWndItem(WCGCommonAssetPathInfo _assetPathInfo, Transform _parent, bool _isHero) : base(_parent)
    {
        _m_sAssetPath = _assetPathInfo.assetPath;
        _m_sObjName = _assetPathInfo.wndObjName;

        _m_bIsHero = _isHero;
    }

    public bool isHero
    {
        get { return _m_bIsHero; }
    }

    // 拿prefab资源名
    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }

    // 拿prefab物件名
    protected override string _monoObjName
    {
        get { return _m_sObjName; }
    }

    // 游戏资源路径核心
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    // 默认贴图
    protected override Texture _defaultReplaceTexture
    {
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }

    // 游戏资源贴图缓存管理器
    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return WCGGGUITextureCacheMgr.instance; }
    }

    /// <summary>
    /// Reset releases textures but keeps the wrappers so the window can be filled again; discard
    /// below also drops the wrappers.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.discardTexture();
        }
        
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discardTexture();
        }

        if (_m_wQualityWnd != null)
        {
            _m_wQualityWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.discard();
        }
        _m_wTexIconWnd = null;

        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;

        if (_m_wQualityWnd != null)
        {
            _m_wQualityWnd.discard();
        }
        _m_wQualityWnd = null;
    }

    protected override void _onHideWnd()
    {
        
    }
    
    /// <summary>
    /// Each existing wrapper is shown along with the window; wrappers whose prefab component was
    /// absent are skipped.
    /// </summary>
    protected override void _onShowWnd()
    {
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.showWnd();
        }

        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.showWnd();
        }
        
        if (_m_wQualityWnd != null)
        {
            _m_wQualityWnd.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.texIcon)
        {
            _m_wTexIconWnd = new WCGGuiWndTexture(wnd.texIcon);
        }

        if (null != wnd.icon)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.icon);
        }

        if (null != wnd.quality)
        {
            _m_wQualityWnd = new WCGGuiWndSprite(wnd.quality);
        }
    }

    public void setItem(string _name, string _showNum, WCGGTextureIndex _texIcon, WCGGSpriteIndex _icon, WCGGSpriteIndex _qualityIcon)
    {
        if (wnd == null)
        {
            return;
        }

        _setName(_name);
        _setNumShow(_showNum);
        _setIcon(_texIcon, _icon);
        _setQualityIcon(_qualityIcon);
    }

    private void _setName(string _name)
    {
        ALUGUICommon.setLabelTxt(wnd.txtName, _name);
    }
    
    private void _setNumShow(string _showNum)
    {
        ALUGUICommon.setLabelTxt(wnd.txtNum, _showNum);
    }
    
    private void _setIcon(WCGGTextureIndex _ovTexIdx, WCGGSpriteIndex _ovSpriteIdx)
    {
        // The texture icon and sprite icon are set independently, since a prefab may have one,
        // both or neither. An index that is null or not enabled leaves that image as it was.
        if (_m_wTexIconWnd != null &&
            _ovTexIdx != null &&
            _ovTexIdx.enable())
        {
            _m_wTexIconWnd.setTexture(_ovTexIdx);
        }

        if (_m_wIconWnd != null &&
            _ovSpriteIdx != null &&
            _ovSpriteIdx.enable())
        {
            _m_wIconWnd.setTexture(_ovSpriteIdx);
        }
    }

    private void _setQualityIcon(WCGGSpriteIndex _qualityIdx)
    {
        if (_m_wQualityWnd != null &&
            _qualityIdx != null &&
            _qualityIdx.enable())
        {
            _m_wQualityWnd.setTexture(_qualityIdx);
        }
    }
}
