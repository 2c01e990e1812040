/*
 * Drives a reusable item slot view. Once the mono view exists, it wraps each icon, quality and
 * hero widget that is present. A setItem overload then fills the name, count, icons and chip
 * marker from either an ItemData or an ItemShowData, switching between the normal item group and
 * the hero group. Modifier badges and extra-show overlays are separate sub-prefabs that are loaded
 * on demand and cached in two lists, so one slot reuses them across refills. The detail button
 * queues a detail popup for the stored uniform id and hands over _hideDetailbtn as the popup's
 * close callback. Reset releases textures and overlays so the slot can be reused, while discard
 * releases everything and nulls the references.
 */
using System.Collections.Generic;
using UnityEngine;

using LitJson;
using Common;
using GarvaFen;

public class _ATWCGGGUIWndCommonItem<T> : _AWCCGGGUIBasicSubWnd<T>
    where T : WCGGGUIMonoCommonItem
{
    /// <summary>
    /// A wrapper exists only for a widget the mono view actually has, so every use is null-checked.
    /// The three hero fields serve the hero group and the other three serve the item group.
    /// </summary>
    private WCGGuiWndTexture _m_wTexIconWnd = null;
    private WCGGuiWndSprite _m_wIconWnd = null;
    private WCGGuiWndSprite _m_wQualityWnd = null;
    private WCGGuiWndTexture _m_wHeroTexIconWnd = null;
    private WCGGuiWndSprite _m_wHeroIconWnd = null;
    private WCGGuiWndSprite _m_wHeroQualityWnd = null;

    /// <summary>
    /// Caches of loaded overlays, looked up by modifier type or extra-show type. They stay null
    /// until _onWndInitDone runs, so the load helpers do nothing before initialisation.
    /// </summary>
    private List<WCGGGUIValueFixSubPrefab> _m_lValueFixSubList = null;
    private List<WCGGGUIExShowSubPrefab> _m_lExShowSubList = null;
    /// <summary>
    /// Uniform id of the last item set, sent to the detail popup when the detail button is clicked.
    /// It stays 0 until a setItem call gets non-null data.
    /// </summary>
    private long _m_uniformId = 0;

    public _ATWCGGGUIWndCommonItem(T _wnd) : base(_wnd)
    {}

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Prepares the slot for reuse. It releases textures but keeps the wrappers, and it discards
    /// cached overlays but keeps the empty lists so later setItem calls can add to them again.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.discardTexture();
        }

        if(_m_wIconWnd != null)
        {
            _m_wIconWnd.discardTexture();
        }

        if(_m_wQualityWnd != null)
        {
            _m_wQualityWnd.discardTexture();
        }

        if(_m_wHeroTexIconWnd != null)
        {
            _m_wHeroTexIconWnd.discardTexture();
        }

        if(_m_wHeroIconWnd != null)
        {
            _m_wHeroIconWnd.discardTexture();
        }

        if(_m_wHeroQualityWnd != null)
        {
            _m_wHeroQualityWnd.discardTexture();
        }

        if(_m_lValueFixSubList != null)
        {
            foreach (WCGGGUIValueFixSubPrefab _m_wValueFixSubPrefab in _m_lValueFixSubList)
            {
                if(_m_wValueFixSubPrefab == null)
                {
                    continue;
                }

                _m_wValueFixSubPrefab.discard();
            }
            // The clear matters: without it, _checkValueFixSubPrefabExist would still find the
            // discarded badges and skip reloading them.
            _m_lValueFixSubList.Clear();
        }

        if(_m_lExShowSubList != null)
        {
            foreach(WCGGGUIExShowSubPrefab _m_wExShowSubPrefab in _m_lExShowSubList)
            {
                if(_m_wExShowSubPrefab == null)
                {
                    continue;
                }

                _m_wExShowSubPrefab.discard();
            }
            _m_lExShowSubList.Clear();
        }
    }

    /// <summary>
    /// Final teardown. Unlike reset, it discards the wrappers themselves and nulls every field, so
    /// the load helpers return early from then on.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.discard();
        }
        _m_wTexIconWnd = null;

        if(_m_wIconWnd != null)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;

        if(_m_wQualityWnd != null)
        {
            _m_wQualityWnd.discard();
        }
        _m_wQualityWnd = null;

        if(_m_wHeroTexIconWnd != null)
        {
            _m_wHeroTexIconWnd.discard();
        }
        _m_wHeroTexIconWnd = null;

        if(_m_wHeroIconWnd != null)
        {
            _m_wHeroIconWnd.discard();
        }
        _m_wHeroIconWnd = null;

        if(_m_wHeroQualityWnd != null)
        {
            _m_wHeroQualityWnd.discard();
        }
        _m_wHeroQualityWnd = null;

        if(_m_lValueFixSubList != null)
        {
            foreach (WCGGGUIValueFixSubPrefab _m_wValueFixSubPrefab in _m_lValueFixSubList)
            {
                if(_m_wValueFixSubPrefab == null)
                {
                    continue;
                }

                _m_wValueFixSubPrefab.discard();
            }
            _m_lValueFixSubList.Clear();
            _m_lValueFixSubList = null;
        }

        if(_m_lExShowSubList != null)
        {
            foreach (WCGGGUIExShowSubPrefab _m_wExShowSubPrefab in _m_lExShowSubList)
            {
                if(_m_wExShowSubPrefab == null)
                {
                    continue;
                }

                _m_wExShowSubPrefab.discard();
            }
            _m_lExShowSubList.Clear();
            _m_lExShowSubList = null;
        }
    }

    /// <summary>
    /// Runs once the mono view exists. The caches are created here rather than in the constructor,
    /// which ties their lifetime to the view.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }

        if(null != wnd.texIcon)
        {
            _m_wTexIconWnd = new WCGGuiWndTexture(wnd.texIcon);
        }

        if(null != wnd.icon)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.icon);
        }

        if(null != wnd.quality)
        {
            _m_wQualityWnd = new WCGGuiWndSprite(wnd.quality);
        }

        if(null != wnd.texHeroIcon)
        {
            _m_wHeroTexIconWnd = new WCGGuiWndTexture(wnd.texHeroIcon);
        }

        if(null != wnd.heroIcon)
        {
            _m_wHeroIconWnd = new WCGGuiWndSprite(wnd.heroIcon);
        }

        if(null != wnd.heroQuality)
        {
            _m_wHeroQualityWnd = new WCGGuiWndSprite(wnd.heroQuality);
        }

        _m_lValueFixSubList = new List<WCGGGUIValueFixSubPrefab>();
        _m_lExShowSubList = new List<WCGGGUIExShowSubPrefab>();

        // The click handler reads _m_uniformId, so it opens details for whichever item the latest
        // setItem stored.
        ALUGUICommon.combineBtnClick(wnd.btnShowDetail, _onClickShowDetail);
    }

    /// <summary>
    /// Loads the badge for one modifier type at most once, and the badge shows itself from its load
    /// callback. If no asset path exists, nothing is cached, so a later call for that type tries
    /// again.
    /// </summary>
    private void _loadGoodsStateSubPrefab(EWCGValueModifier _valueFixType)
    {
        if(wnd == null || _m_lValueFixSubList == null)
        {
            return;
        }

        if(!_checkValueFixSubPrefabExist(_valueFixType))
        {

            WCGCommonAssetPathInfo _pathInfo = wnd.getValueFixAssetPathInfo(_valueFixType);
            if(_pathInfo == null)
            {
                return;
            }

            WCGGGUIValueFixSubPrefab _m_wValueFixSubPrefab = new WCGGGUIValueFixSubPrefab(_pathInfo, wnd.parentForValueFix, _valueFixType);
            _m_wValueFixSubPrefab.load(delegate()
                {
                    _m_wValueFixSubPrefab.show();
                });

            // Cached right after its load is started, so any later request for the same type finds
            // it and is skipped.
            _m_lValueFixSubList.Add(_m_wValueFixSubPrefab);
        }
    }

    /// <summary>
    /// Linear scan by type that skips null entries; a null cache counts as not found.
    /// </summary>
    private bool _checkValueFixSubPrefabExist(EWCGValueModifier _valueFixType)
    {
        if(_m_lValueFixSubList == null)
        {
            return false;
        }

        foreach(WCGGGUIValueFixSubPrefab _m_wValueFixSubPrefab in _m_lValueFixSubList)
        {
            if(_m_wValueFixSubPrefab == null)
            {
                continue;
            }

            if(_m_wValueFixSubPrefab.valueFixType == _valueFixType)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Unlike a modifier badge, a cached extra-show overlay is shown again rather than skipped.
    /// setItem hides overlays whose flag is off, and this brings them back when the flag returns.
    /// </summary>
    private void _loadGoodsExShowSubPrefab(EWCGBagItemExShowType _ExShowType)
    {
        if (wnd == null || _m_lExShowSubList == null)
        {
            return;
        }

        WCGGGUIExShowSubPrefab _m_wExShowSubPrefab = getExShowPerFabObj(_ExShowType);
        if(_m_wExShowSubPrefab != null)
        {
            _m_wExShowSubPrefab.show();
            return;
        }

        WCGCommonAssetPathInfo _pathInfo = wnd.getExShowAssetPathInfo(_ExShowType);
        if (_pathInfo == null)
        {
            return;
        }

        _m_wExShowSubPrefab = new WCGGGUIExShowSubPrefab(_pathInfo, wnd.parentForExShow, _ExShowType);
        _m_wExShowSubPrefab.load(delegate()
        {
            _m_wExShowSubPrefab.show();
        });

        _m_lExShowSubList.Add(_m_wExShowSubPrefab);    

    }

    /// <summary>
    /// Overload with no icon overrides. Null data is ignored, which leaves the previous contents on
    /// screen.
    /// </summary>
    public void setItem(ItemData _data, List<Common.ZALSALIO_UniformItemFix> uniformfixTypeList = null, bool _withPrefix = false)
    {
        if(_data == null)
        {
            return;
        }

        setItem(_data, null, null, uniformfixTypeList, _withPrefix);
    }

    /// <summary>
    /// Full refill from ItemData. Override indices apply only to the item group, and they win when
    /// enabled; the hero group always uses the item's own icons.
    /// </summary>
    public void setItem(ItemData _data, WCGGTextureIndex _ovTexIdx, WCGGSpriteIndex _ovSpriteIdx, List<Common.ZALSALIO_UniformItemFix> uniformfixTypeList, bool _withPrefix = false)
    {
        if(_data == null)
        {
            return;
        }

        _m_uniformId = _data.uniformId;

        if(uniformfixTypeList != null)
        {
            foreach (Common.ZALSALIO_UniformItemFix _uniformFixTypeInfo in uniformfixTypeList)
            {
                if(_uniformFixTypeInfo == null)
                {
                    continue;
                }
                // Each modifier id is cast straight to the badge type. Badges already loaded stay
                // visible, because nothing here hides badges that are absent from the new list.
                _loadGoodsStateSubPrefab((EWCGValueModifier)_uniformFixTypeInfo.getModifierId());
            }    
        }

        // Extra-show flags form a bitmask: bit i selects the type cast from i, for each i below
        // the number of names in the enum. For example, with 3 names and ExShowType 5 (binary
        // 101), types 0 and 2 are loaded or shown and type 1 is hidden.
        int _iExShownValueNum = System.Enum.GetNames(typeof(EWCGBagItemExShowType)).Length;
        for (int i = 0; i < _iExShownValueNum;++i )
        {
            if( (_data.ExShowType & (1L << i)) != 0)
            {
                _loadGoodsExShowSubPrefab((EWCGBagItemExShowType)i);
            }
            else
            {
                _hideUnUseExShowObj((EWCGBagItemExShowType)i);
            }
        }

        ALUGUICommon.setLabelTxt(wnd.txtName, _data.getItemName());

        if (_data.isHero())
        {
            ALUGUICommon.setGameObjEnable(wnd.itemGo, false);
            ALUGUICommon.setGameObjEnable(wnd.heroGo, true);

            // A count of zero or below clears the label. With _withPrefix, the count is passed
            // through the translation key instead of being written raw.
            if(_data.getCount() > 0)
            {
                if (_withPrefix)
                {
                    _setHeroNum(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum", _data.getCount()));
                }
                else
                {
                    _setHeroNum(_data.getCount());
                }
                
            }
            else
            {
                _setHeroNum(string.Empty);
            }

            WCGGTextureIndex _texIcon = _data.getTexIcon();
            // A texture icon with a non-zero mainId wins. Otherwise the sprite icon is set, which
            // also happens when the hero texture wrapper is absent.
            if(_texIcon != null && _texIcon.mainId != 0 && _m_wHeroTexIconWnd != null )
            {
                _m_wHeroTexIconWnd.setTexture(_data.getTexIcon());
            }
            else
            {
                if (_m_wHeroIconWnd != null)
                {
                    _m_wHeroIconWnd.setTexture(_data.getIcon());
                }
            }

            if (_m_wHeroQualityWnd != null)
            {
                _m_wHeroQualityWnd.setTexture(_data.getQualityIcon());
            }

            ALUGUICommon.setGameObjEnable(wnd.goHeroChip, _data.isChip());
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.itemGo, true);
            ALUGUICommon.setGameObjEnable(wnd.heroGo, false);

            if(_data.getCount() > 0)
            {
                if (_withPrefix)
                {
                    _setItemNum(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum", _data.getCount()));
                }
                else
                {
                    _setItemNum(_data.getCount());
                }
            }
            else
            {
                _setItemNum(string.Empty);
            }
            
            if (_m_wTexIconWnd != null)
            {
                // The override comes first, then the item's own texture. If neither is enabled,
                // the texture from the previous item stays.
                if (_ovTexIdx != null && _ovTexIdx.enable())
                {
                    _m_wTexIconWnd.setTexture(_ovTexIdx);
                }
                else
                {
                    WCGGTextureIndex _texIcon = _data.getTexIcon();
                    if (_texIcon != null && _texIcon.enable())
                    {
                        _m_wTexIconWnd.setTexture(_texIcon);
                    }
                }
            }

            if (_m_wIconWnd != null)
            {
                // The sprite uses the same order as the texture: an enabled override, then the
                // item's own sprite; otherwise the old sprite remains.
                if (_ovSpriteIdx != null && _ovSpriteIdx.enable())
                {
                    _m_wIconWnd.setTexture(_ovSpriteIdx);
                }
                else
                {
                    WCGGSpriteIndex _spriteIcon = _data.getIcon();
                    if (_spriteIcon != null && _spriteIcon.enable())
                    {
                        _m_wIconWnd.setTexture(_spriteIcon);
                    }
                }
            }

            if (_m_wQualityWnd != null)
            {
                _m_wQualityWnd.setTexture(_data.getQualityIcon());
            }

            ALUGUICommon.setGameObjEnable(wnd.goChip, _data.isChip());
        }

        // A refilled slot starts with the hide-detail button off, whatever popup state the
        // previous item left behind.
        _hideDetailbtn();
    }

    /// <summary>
    /// Hides only an overlay that is already cached; nothing is loaded just to be hidden.
    /// </summary>
    private void _hideUnUseExShowObj(EWCGBagItemExShowType _exShowType)
    {

        WCGGGUIExShowSubPrefab _m_wExShowSubPrefab = getExShowPerFabObj(_exShowType);
        if (_m_wExShowSubPrefab != null)
        {
            _m_wExShowSubPrefab.hide();
        }

    }

    /// <summary>
    /// Returns the first cached overlay of the type, or null when none is cached or the cache does
    /// not exist yet.
    /// </summary>
    private WCGGGUIExShowSubPrefab getExShowPerFabObj(EWCGBagItemExShowType _exShowType)
    {

        if(_m_lExShowSubList == null)
        {
            return null;
        }

        foreach (WCGGGUIExShowSubPrefab _m_wExShowSubPrefab in _m_lExShowSubList)
        {
            if(_m_wExShowSubPrefab == null)
            {
                continue;
            }
            if (_m_wExShowSubPrefab.exShowType == _exShowType)
            {
                return _m_wExShowSubPrefab;
            }
        }

        return null;
    }

    /// <summary>
    /// Same layout as the ItemData overload, but the count comes as a ready-made string and there
    /// are no override indices, badges or extra-show overlays.
    /// </summary>
    public void setItem(ItemShowData _data, bool _withPrefix = false)
    {
        if(_data == null)
        {
            return;
        }

        _m_uniformId = _data.uniformId;

        ALUGUICommon.setLabelTxt(wnd.txtName, _data.getItemName());
        string showNum = _data.getShowNum();
        // A "0" count is blanked, and a blank count clears the label.
        if(showNum.Equals("0"))
        {
            showNum = string.Empty;
        }

        if (_data.isHero())
        {
            ALUGUICommon.setGameObjEnable(wnd.itemGo, false);
            ALUGUICommon.setGameObjEnable(wnd.heroGo, true);

            // After the blanking above, any non-empty string counts as a count to display.
            if(showNum.Length > 0)
            {
                if(_withPrefix)
                {
                    _setHeroNum(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum", _data.getShowNum()));
                }
                else
                {
                    _setHeroNum(_data.getShowNum());
                }
            }
            else
            {
                _setHeroNum(string.Empty);
            }

            WCGGTextureIndex _texIcon = _data.getTexIcon();
            if(_texIcon != null && _texIcon.mainId != 0 && _m_wHeroTexIconWnd != null )
            {
                _m_wHeroTexIconWnd.setTexture(_data.getTexIcon());
            }
            else
            {
                if (_m_wHeroIconWnd != null)
                {
                    _m_wHeroIconWnd.setTexture(_data.getIcon());
                }
            }

            if (_m_wHeroQualityWnd != null)
            {
                _m_wHeroQualityWnd.setTexture(_data.getQualityIcon());
            }

            ALUGUICommon.setGameObjEnable(wnd.goHeroChip, _data.isChip());
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.itemGo, true);
            ALUGUICommon.setGameObjEnable(wnd.heroGo, false);

            if(showNum.Length > 0)
            {
                if (_withPrefix)
                {
                    _setItemNum(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum", _data.getShowNum()));
                }
                else
                {
                    _setItemNum(_data.getShowNum());
                }
            }
            else
            {
                _setItemNum(string.Empty);
            }
            
            
            WCGGTextureIndex _texIcon = _data.getTexIcon();
            // Here the item group picks its texture by a non-zero mainId, as the hero group does,
            // rather than by enable().
            if(_texIcon != null && _texIcon.mainId != 0 && _m_wTexIconWnd != null )
            {
                _m_wTexIconWnd.setTexture(_data.getTexIcon());
            }
            else
            {
                if (_m_wIconWnd != null)
                {
                    _m_wIconWnd.setTexture(_data.getIcon());
                }
            }

            if (_m_wQualityWnd != null)
            {
                _m_wQualityWnd.setTexture(_data.getQualityIcon());
            }

            ALUGUICommon.setGameObjEnable(wnd.goChip, _data.isChip());
        }

        _hideDetailbtn();
    }

    /// <summary>
    /// These public setters write only the item-group count label, never the hero one.
    /// </summary>
    public void setItemNum(int count)
    {
        _setItemNum(count);
    }

    public void setItemNum(long count)
    {
        _setItemNum(count);
    }

    private void _setItemNum(int _count)
    {
        ALUGUICommon.setLabelTxt(wnd.txtNum, _count);
    }

    private void _setItemNum(long _count)
    {
        ALUGUICommon.setLabelTxt(wnd.txtNum, _count);
    }

    private void _setItemNum(string _count)
    {
        ALUGUICommon.setLabelTxt(wnd.txtNum, _count);
    }

    private void _setHeroNum(long _count)
    {
        ALUGUICommon.setLabelTxt(wnd.txtHeroNum, _count);
    }

    private void _setHeroNum(string _count)
    {
        ALUGUICommon.setLabelTxt(wnd.txtHeroNum, _count);
    }

    /// <summary>
    /// Does nothing when the view, its animator or the name is missing.
    /// </summary>
    public void playerAnimation(string _animName)
    {
        if (null == wnd || wnd.anim == null || string.IsNullOrEmpty(_animName))
        {
            return;
        }

        wnd.anim.Play(_animName);
    }

    /// <summary>
    /// Turns on the hide-detail button and queues the detail popup. The popup receives
    /// _hideDetailbtn, so closing it turns that button off again.
    /// </summary>
    private void _onClickShowDetail(GameObject _go)
    {
        if(wnd == null)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.btnHideDetail, true);

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(
            new WCGGGUIAddQueueCommonItemDetailNode(
                    wnd.parentForWndDetail,
                    _m_uniformId,
                    _hideDetailbtn
                )
        );
    }

    private void _hideDetailbtn()
    {
        ALUGUICommon.setGameObjEnable(wnd.btnHideDetail, false);
    }
}

/// <summary>
/// Discard variant that runs the teardown steps itself: hide, release delayed textures, run
/// _onDiscard. It then drops its references to the mono view and its rect transform.
/// </summary>
public class WCGGGUIWndPrefabCommonItemWnd : WCGGGUIWndCommonItem
{
    public WCGGGUIWndPrefabCommonItemWnd(WCGGGUIMonoCommonItem _wnd) : base(_wnd)
    {}

    public override void discard()
    {
        hideWnd();
        discardAllDelayTexture();
        _onDiscard();

        _m_monoWnd = null;
        _m_rtRectTransform = null;
    }
}
