/*
 * A common item slot that hosts one of two loadable item prefabs, a hero one or a normal one.
 * showWnd stores the display values first and then prepares the inner WCGGGUIWndItem: it is loaded
 * on first use, discarded and reloaded when the hero flag changes, and refilled directly
 * otherwise. Loading finishes in a callback that reads the stored fields. A detail button queues a
 * detail node for the stored uniform id, and the companion button it reveals is hidden again when
 * the node calls back.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// UI部分的公共物品展示窗口
/// </summary>
public class WCGGGUIWndNewCommonItem : _AWCCGGGUIBasicSubPrefabWnd<WCGGGUIMonoNewCommonItem>
{

    private WCGGGUIWndItem _m_wItemWnd;

    private bool _m_bIsHero;
    private string _m_sName;
    private string _m_sShowNum;
    private WCGGTextureIndex _m_tiTexIcon;
    private WCGGSpriteIndex _m_siIcon;
    private WCGGSpriteIndex _m_siQualityIcon;
    /// <summary>
    /// Used only for the detail node. It is set separately through setUniformItemId, so it keeps
    /// its last value across showWnd calls.
    /// </summary>
    private long _m_uniformId;

  
    public WCGGGUIWndNewCommonItem(WCGGGUIMonoNewCommonItem _wnd) : base(_wnd)
	{
	}

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        if (_m_wItemWnd != null)
        {
            // Reset keeps the inner window and its loaded prefab, and only resets that window.
            _m_wItemWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wItemWnd != null)
        {
            _m_wItemWnd.discard();
        }
        _m_wItemWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        
        ALUGUICommon.combineBtnClick(wnd.btnShowDetail, _onClickShowDetail);
    }

    public void showWnd(ItemData _itemData, string _transKey = null)
    {
        if (_itemData == null)
        {
            return;
        }

        // The count is shown as its integer text, so 12 becomes "12", which the translation key
        // may then wrap.
        showWnd(_itemData.isHero(), _itemData.getItemName(), _itemData.getCount().ToString(),
            _itemData.getTexIcon(), _itemData.getIcon(), _itemData.getQualityIcon(), _transKey);
    }

    public void showWnd(bool _isHero, string _name, string _showNum, 
        WCGGTextureIndex _texIcon, WCGGSpriteIndex _icon, WCGGSpriteIndex _qualityIcon, string _transKey = null)
    {
        _m_bIsHero = _isHero;
        _m_sName = _name;
        // With a translation key the count goes into that key's text; an empty key shows the raw
        // count.
        _m_sShowNum = _transKey == null || _transKey.Length <= 0 ? _showNum : WCGSingleton<WCGTextTranslate>.instance.getLanguage(_transKey, _showNum);
        _m_tiTexIcon = _texIcon;
        _m_siIcon = _icon;
        _m_siQualityIcon = _qualityIcon;

        _showItemWnd(_m_bIsHero);
        base.showWnd();
    }

    public void setUniformItemId(long _uniformId)
    {
        _m_uniformId = _uniformId;
    }
    
    private void _showItemWnd(bool _isHero)
    {
        if (_m_wItemWnd == null)
        {
            _loadWndPrefab(_isHero);
        }
        else if (_m_wItemWnd.isHero != _isHero)
        {
            // Hero and normal items use different prefabs, so a flag change requires a fresh load
            // rather than a refill.
            _m_wItemWnd.discard();
            _loadWndPrefab(_isHero);
        }
        else
        {
            _m_wItemWnd.showWnd();
            _m_wItemWnd.setItem(_m_sName, _m_sShowNum, _m_tiTexIcon, _m_siIcon, _m_siQualityIcon);
        }
    }

    private void _loadWndPrefab(bool _isHero)
    {
        if (wnd == null)
        {
            return;
        }
        
        // The mono window provides the asset info, whose path and object name the inner window
        // loads.
        var _assetPath = _isHero ? wnd.heroItemAsset : wnd.normalItemAsset;
        
        _m_wItemWnd = new WCGGGUIWndItem(_assetPath, wnd.itemParent, _isHero);
        // The callback reads the stored fields when loading completes, not the values from when
        // loading started.
        _m_wItemWnd.load(() =>
        {
            _m_wItemWnd.showWnd();
            _m_wItemWnd.setItem(_m_sName, _m_sShowNum, _m_tiTexIcon, _m_siIcon, _m_siQualityIcon);
            // Hides the hide-detail button after every load.
            _hideDetailbtn();
        });
    }
    private void _onClickShowDetail(GameObject _go)
    {
        if (wnd == null)
        {
            return;
        }
        
        // The hide-detail button stays visible until the queued detail node calls _hideDetailbtn.
        ALUGUICommon.setGameObjEnable(wnd.btnHideDetail, true);
        
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueCommonItemDetailNode(wnd.parentForWndDetail, _m_uniformId,
            _hideDetailbtn));
    }
    
    private void _hideDetailbtn()
    {
        ALUGUICommon.setGameObjEnable(wnd.btnHideDetail, false);
    }
}
