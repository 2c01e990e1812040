/*
 * Shows one entry of a card's skin list, either a specific skin or the card's default look. It
 * shows the name, icon, quality frame and price, and a state view of locked, buyable, held, timed
 * or in use. setItem loads the data, and RefreshSkinState then decides which state objects are
 * visible. For timed skins it also starts a frame task that keeps the countdown text current and
 * switches to the locked view once time runs out. Buttons send buy or use requests to the server
 * or ask the owning grid to select this entry. Selecting notifies the skin and card info windows.
 */
using UnityEngine;
using GarvaFen;
using System;

public class WCGGGUIWndCardSkinGridItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoCardSkinGridItem>
{
    public WCGGGUIWndCardSkinGridItem(WCGGGUIMonoCardSkinGridItem _wnd) : base(_wnd) { }

    /// <summary>
    /// Null for the default entry; SkinID and SkinPropertyID then return 0.
    /// </summary>
    WCGSkinRefObj _m_skinRef = null;
    WCGCardInfo _m_cardInfo = null;
    /// <summary>
    /// Price widget; its currency comes from the sub_id of the uniform item referenced by the
    /// skin's price.
    /// </summary>
    WCGGGUIWndCommonPlayerResItem _m_wPrice = null;
    WCGSOUniformRefObj _m_dPriceUniformRef = null;

    /// <summary>
    /// These three serve normal actors under itemGo, and the three Hero fields below serve heroes
    /// under heroGo.
    /// </summary>
    WCGGuiWndTexture _m_wTexIconWnd;
    WCGGuiWndSprite _m_wIconWnd;
    WCGGuiWndSprite _m_wQualityWnd;
    WCGGuiWndTexture _m_wHeroTexIconWnd;
    WCGGuiWndSprite _m_wHeroIconWnd;
    WCGGuiWndSprite _m_wHeroQualityWnd;

    /// <summary>
    /// Supplied by the grid; invoking it with this item asks the grid to select it.
    /// </summary>
    System.Action<WCGGGUIWndCardSkinGridItem> _m_acSelect = null;

    /// <summary>
    /// Countdown task, alive only while a held skin has positive remaining time.
    /// </summary>
    WCGMonoTaskFrameCall _m_ftFrameTask = null;

    public long SkinID { get { return _m_skinRef == null ? 0 : _m_skinRef.id; } }

    public long SkinPropertyID { get { return _m_skinRef == null ? 0 : _m_skinRef.detal_id; } }

    #region Update
    void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        { _m_ftFrameTask.discard(); }
        _m_ftFrameTask = null;
    }

    void _initUpdateTask()
    {
        // Discarding first guarantees at most one countdown task per item.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
    }

    /// <summary>
    /// On each tick the remaining time is read again. The view switches to locked once it is no
    /// longer positive.
    /// </summary>
    void _onTimerUpdate()
    {
        if (_m_cardInfo != null && _m_skinRef != null)
        {
            float remainningTime = 0f;
            if (_m_skinRef != null)
            {
                remainningTime = WCGSingleton<WCGCardSkinMgr>.instance.GetRemainTime(_m_skinRef.id);
            }
            if (remainningTime > 0f)
            {
                ALUGUICommon.setGameObjEnable(wnd.txtRemainTime);
                ALUGUICommon.setGameObjEnable(wnd.goRemainTime);
                ALUGUICommon.setLabelTxt(wnd.txtRemainTime, LANRARIATimeUtil.SecondsToTime_Two(remainningTime));
            }
            else
            {
                // Expired timed skin: falls back to the not-held view with price and buy button.
                _unlockShow();
                ALUGUICommon.setGameObjDisable(wnd.goRemainTime);
                ALUGUICommon.setGameObjDisable(wnd.txtRemainTime);
            }
        }
    }
    #endregion

    protected override void _onShowWnd()
    { }

    protected override void _onHideWnd()
    { }

    /// <summary>
    /// Reset only releases loaded textures and keeps the wrappers for reuse; _onDiscard destroys
    /// the wrappers.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wPrice != null)
        { _m_wPrice.resetWnd(); }
        if (_m_wTexIconWnd != null)
        { _m_wTexIconWnd.discardTexture(); }
        if (_m_wIconWnd != null)
        { _m_wIconWnd.discardTexture(); }
        if (_m_wQualityWnd != null)
        { _m_wQualityWnd.discardTexture(); }
        if (_m_wHeroTexIconWnd != null)
        { _m_wHeroTexIconWnd.discardTexture(); }
        if (_m_wHeroIconWnd != null)
        { _m_wHeroIconWnd.discardTexture(); }
        if (_m_wHeroQualityWnd != null)
        { _m_wHeroQualityWnd.discardTexture(); }
    }

    protected override void _onDiscard()
    {
        if (_m_wPrice != null)
        { _m_wPrice.discard(); }
        _m_wPrice = null;
        if (_m_wTexIconWnd != null)
        { _m_wTexIconWnd.discard(); }
        _m_wTexIconWnd = null;
        if (_m_wIconWnd != null)
        { _m_wIconWnd.discard(); }
        _m_wIconWnd = null;
        if (_m_wQualityWnd != null)
        { _m_wQualityWnd.discard(); }
        _m_wQualityWnd = null;
        if (_m_wHeroTexIconWnd != null)
        { _m_wHeroTexIconWnd.discard(); }
        _m_wHeroTexIconWnd = null;
        if (_m_wHeroIconWnd != null)
        { _m_wHeroIconWnd.discard(); }
        _m_wHeroIconWnd = null;
        if (_m_wHeroQualityWnd != null)
        { _m_wHeroQualityWnd.discard(); }
        _m_wHeroQualityWnd = null;
        _m_skinRef = null;
        _m_dPriceUniformRef = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        { return; }

        // Wrappers are created only for parts present on the mono, so every later use checks them
        // for null.
        if (null != wnd.texIcon)
        { _m_wTexIconWnd = new WCGGuiWndTexture(wnd.texIcon); }
        if (null != wnd.icon)
        { _m_wIconWnd = new WCGGuiWndSprite(wnd.icon); }
        if (null != wnd.quality)
        { _m_wQualityWnd = new WCGGuiWndSprite(wnd.quality); }
        if (null != wnd.texHeroIcon)
        { _m_wHeroTexIconWnd = new WCGGuiWndTexture(wnd.texHeroIcon); }
        if (null != wnd.heroIcon)
        { _m_wHeroIconWnd = new WCGGuiWndSprite(wnd.heroIcon); }
        if (null != wnd.heroQuality)
        { _m_wHeroQualityWnd = new WCGGuiWndSprite(wnd.heroQuality); }
        if (null != wnd.monoPrice) { _m_wPrice = new WCGGGUIWndCommonPlayerResItem(wnd.monoPrice); }

        // Button handlers are bound once here; setItem only changes the data they act on.
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
        ALUGUICommon.combineBtnClick(wnd.btnBuy, _onClickBuy);
        ALUGUICommon.combineBtnClick(wnd.btnUse, _onClickUse);
    }

    public void setItem(WCGCardInfo _cardInfo, WCGSkinRefObj _skinRef, System.Action<WCGGGUIWndCardSkinGridItem> _acSelect, EWCGActorType _actorType)
    {
        if (null == wnd)
        { return; }

        // A null skin leaves the item's previous data and visuals untouched.
        if (_skinRef == null) { return; }
        _m_cardInfo = _cardInfo;
        _m_skinRef = _skinRef;
        _m_acSelect = _acSelect;
        // A missing price reference leaves the price widget in whatever state it last had.
        _m_dPriceUniformRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_m_skinRef.price_info.uniform_item_id);

        if (_m_wPrice != null && _m_dPriceUniformRef != null)
        {
            _m_wPrice.setItem((EWCGCurrency)(int)_m_dPriceUniformRef.sub_id, (long)_m_skinRef.price_info.num);
            _m_wPrice.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int)_m_dPriceUniformRef.sub_id, _m_skinRef.price_info.num));
            _m_wPrice.showWnd();
        }

        ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skinRef.desc));
        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skinRef.name));
        //skin image && quality
        var data = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_skinRef.skin_quality);
        // Only HERO and NORMAL actors get icons; for any other type, the icon and visibility state
        // is left as it was.
        if (_actorType == EWCGActorType.HERO)
        {
            ALUGUICommon.setGameObjEnable(wnd.itemGo, false);
            ALUGUICommon.setGameObjEnable(wnd.heroGo, true);
            // Heroes prefer the texture icon when its mainId is non-zero, otherwise they use the
            // sprite icon.
            if (_skinRef.texIcon != null && _skinRef.texIcon.mainId != 0 && _m_wHeroTexIconWnd != null)
            { _m_wHeroTexIconWnd.setTexture(_skinRef.texIcon); }
            else if (_m_wHeroIconWnd != null) { _m_wHeroIconWnd.setTexture(_skinRef.sprIcon); }
            if (_m_wHeroQualityWnd != null && data != null)
            { _m_wHeroQualityWnd.setTexture(data.icon_hero); }
        }
        else if (_actorType == EWCGActorType.NORMAL)
        {
            ALUGUICommon.setGameObjEnable(wnd.itemGo, true);
            ALUGUICommon.setGameObjEnable(wnd.heroGo, false);
            if (_m_wTexIconWnd != null) { _m_wTexIconWnd.setTexture(_skinRef.texIcon); }
            if (_m_wIconWnd != null) { _m_wIconWnd.setTexture(_skinRef.sprIcon); }
            if (_m_wQualityWnd != null && data != null) { _m_wQualityWnd.setTexture(data.icon); }
        }

        RefreshSkinState();
    }

    public void setItem(WCGCardInfo _cardInfo, Action<WCGGGUIWndCardSkinGridItem> _acSelect)
    {
        if (null == wnd)
        { return; }
        if (_cardInfo == null || _cardInfo.actorRef == null) { return; }
        _m_cardInfo = _cardInfo;
        // The skin ref is cleared so that SkinID is 0 and RefreshSkinState takes its default
        // branch.
        _m_skinRef = null;
        _m_dPriceUniformRef = null;

        _m_acSelect = _acSelect;

        ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*default_skin"));
        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_cardInfo.actorRef.name));
        // The default entry always uses quality entry 0.
        var data = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef(0);
        if (_cardInfo.actorRef.actor_type == EWCGActorType.HERO)
        {
            ALUGUICommon.setGameObjEnable(wnd.itemGo, false);
            ALUGUICommon.setGameObjEnable(wnd.heroGo, true);

            if (_cardInfo.actorRef.icon != null && _cardInfo.actorRef.icon.mainId != 0 && _m_wHeroTexIconWnd != null)
            { _m_wHeroTexIconWnd.setTexture(_cardInfo.actorRef.icon); }
            else if (_m_wHeroIconWnd != null) { _m_wHeroIconWnd.setTexture(_cardInfo.actorRef.small_icon); }
            if (_m_wHeroQualityWnd != null && data != null)
            { _m_wHeroQualityWnd.setTexture(data.icon_hero); }
        }
        else if (_cardInfo.actorRef.actor_type == EWCGActorType.NORMAL)
        {
            ALUGUICommon.setGameObjEnable(wnd.itemGo, true);
            ALUGUICommon.setGameObjEnable(wnd.heroGo, false);

            if (_m_wTexIconWnd != null) { _m_wTexIconWnd.setTexture(_cardInfo.actorRef.icon); }
            if (_m_wIconWnd != null) { _m_wIconWnd.setTexture(_cardInfo.actorRef.small_icon); }
            if (_m_wQualityWnd != null && data != null) { _m_wQualityWnd.setTexture(data.icon); }
        }
        RefreshSkinState();
    }

    public void RefreshSkinState()
    {
        _discardUpdateTask();
        // Default entry: always shown as owned, with no lock, price or buy button.
        if (_m_skinRef == null && _m_cardInfo != null)
        {
            ALUGUICommon.setGameObjEnable(wnd.goLock, false);
            ALUGUICommon.setGameObjEnable(wnd.btnBuy, false);
            ALUGUICommon.setGameObjEnable(wnd.goDesc, true);
            if (_m_wPrice != null)
                _m_wPrice.hideWnd();
            ALUGUICommon.setGameObjEnable(wnd.goHasHold, true);
            ALUGUICommon.setGameObjEnable(wnd.goRemainTime, false);
            // A skin id of 0 from the manager means the actor uses its default look, so this entry
            // marks itself in use and asks to be selected.
            long defaultSkinId = WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor(_m_cardInfo.actorRef.id);
            if (defaultSkinId == 0)
            {
                _onClickSelectButton(null);
                ALUGUICommon.setGameObjEnable(wnd.goUsing);
                ALUGUICommon.setGameObjDisable(wnd.btnUse);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.btnUse);
                ALUGUICommon.setGameObjDisable(wnd.goUsing);
            }
            return;
        }

        // Not held leads to the locked, possibly buyable, view.
        var hasHold = WCGSingleton<WCGCardSkinMgr>.instance.HasHold(_m_skinRef.id);
        if (hasHold)
        {
            ALUGUICommon.setGameObjEnable(wnd.goLock, false);
            ALUGUICommon.setGameObjEnable(wnd.btnBuy, false);
            ALUGUICommon.setGameObjEnable(wnd.goDesc, true);
            if (_m_wPrice != null)
                _m_wPrice.hideWnd();
            var remainningTime = WCGSingleton<WCGCardSkinMgr>.instance.GetRemainTime(_m_skinRef.id);
            // Exactly -1 shows the held marker. A positive value shows the countdown and starts
            // the task. Any other value shows neither.
            ALUGUICommon.setGameObjEnable(wnd.goHasHold, remainningTime == -1f);
            ALUGUICommon.setGameObjEnable(wnd.txtRemainTime, remainningTime > 0f);
            ALUGUICommon.setGameObjEnable(wnd.goRemainTime, remainningTime > 0f);
            if (remainningTime > 0f)
            {
                _initUpdateTask();
                ALUGUICommon.setLabelTxt(wnd.txtRemainTime, LANRARIATimeUtil.SecondsToTime_hms(remainningTime));
            }
            var isUsing = WCGSingleton<WCGCardSkinMgr>.instance.IsUsing(_m_skinRef.id);
            if (isUsing)
            {
                ALUGUICommon.setGameObjEnable(wnd.goUsing);
                ALUGUICommon.setGameObjDisable(wnd.btnUse);
                // The skin in use requests selection. The grid's equality check stops this from
                // recursing via SetSelect.
                _onClickSelectButton(null);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.btnUse);
                ALUGUICommon.setGameObjDisable(wnd.goUsing);
            }
        }
        else
        {
            _unlockShow();
        }
    }

    /// <summary>
    /// Locked view. Price and buy button depend on whether the skin's actor card is unlocked and
    /// whether the skin has a price item.
    /// </summary>
    void _unlockShow()
    {
        ALUGUICommon.setGameObjEnable(wnd.goLock);
        ALUGUICommon.setGameObjEnable(wnd.goHasHold, false);
        ALUGUICommon.setGameObjEnable(wnd.goRemainTime, false);
        ALUGUICommon.setGameObjEnable(wnd.goUsing, false);
        ALUGUICommon.setGameObjEnable(wnd.btnUse, false);
        if (_m_wPrice != null)
        {
            if (_m_dPriceUniformRef != null)
            {
                _m_wPrice.setItem((EWCGCurrency)(int)_m_dPriceUniformRef.sub_id, (long)_m_skinRef.price_info.num);
                _m_wPrice.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int)_m_dPriceUniformRef.sub_id, _m_skinRef.price_info.num));
                _m_wPrice.showWnd();
            }
            else
            {
                _m_wPrice.hideWnd();
            }
        }

        // Skins for an actor the player has not unlocked cannot be bought, whatever their price.
        var cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_m_skinRef.actor_id);
        if (cardInfo == null || cardInfo.isUnlocked == false)
        {
            ALUGUICommon.setGameObjEnable(wnd.goHeroNoUnlock);
            ALUGUICommon.setGameObjEnable(wnd.goDesc);
            ALUGUICommon.setGameObjEnable(wnd.btnBuy, false);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.goHeroNoUnlock, false);
            // A uniform_item_id of 0 means the skin cannot be bought, so the description is shown
            // instead of the buy button.
            if (_m_skinRef.price_info == null || _m_skinRef.price_info.uniform_item_id == 0)
            {
                ALUGUICommon.setGameObjEnable(wnd.btnBuy, false);
                ALUGUICommon.setGameObjEnable(wnd.goDesc);
                if (_m_wPrice != null)
                    _m_wPrice.hideWnd();
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.btnBuy);
                ALUGUICommon.setGameObjEnable(wnd.goDesc, false);
            }
        }
    }

    private void _onClickSelectButton(GameObject _go)
    {
        if (_m_acSelect != null)
        { _m_acSelect(this); }
    }

    public void onResourceCountChg(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        // The price text is recolored on any currency change, not only its own. The default entry
        // has no price ref and skips this.
        if (_m_wPrice != null && _m_dPriceUniformRef != null)
        {
            _m_wPrice.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int)_m_dPriceUniformRef.sub_id, _m_skinRef.price_info.num));
        }
    }

    private void _onClickBuy(GameObject _go)
    {
        if (_m_skinRef == null) { return; }
        if (_m_dPriceUniformRef == null) { return; }

        // The dialog is queued only when the price's currency is sufficient.
        if (WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int)_m_dPriceUniformRef.sub_id, _m_skinRef.price_info.num, true))
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueWndMes_TwoBtnNode(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm_buy_skin"),
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"), delegate ()
            {
                // The request is sent only after the player confirms; the list is updated
                // afterwards by RefreshContent or SetData.
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_025_SkinOp.make_004_ReqBuySkin(_m_skinRef.id));
            }));
        }
    }

    private void _onClickUse(GameObject _go)
    {
        if (_m_skinRef != null)
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_025_SkinOp.make_002_ReqSetUsingSkin(_m_skinRef.actor_id, _m_skinRef.id));
        }
        else if (_m_cardInfo != null)
        {
            // The default entry asks to use skin 0, the same value getSkinByActor reports for the
            // default look.
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_025_SkinOp.make_002_ReqSetUsingSkin(_m_cardInfo.actorRef.id, 0));
        }
    }

    public void SetSelect(bool _value)
    {
        if (wnd == null) { return; }
        // A configured rate of 0 falls back to 1.2, so a selected entry scales to 1.2 and an
        // unselected one returns to 1.
        float expandRate = _value ? (wnd.selectExpandRate == 0 ? 1.2f : wnd.selectExpandRate) : 1;
        ALUGUICommon.setUIObjScale(wnd.goSelect, expandRate);
        ALUGUICommon.setGameObjEnable(wnd.goListSelectedShow, _value);
        if (_value)
        {
            // The default entry passes a null skin ref to both windows.
            WCGGGUIWndCardSkin.instance.setSelectSkin(_m_skinRef);
            WCGGGUIWndCardInfo.instance.ShowBodyActorObj(_m_skinRef);
        }
        else
        {
            WCGGGUIWndCardSkin.instance.onDisSelect();
        }
        // The state is refreshed after every selection change, and this can call the select
        // callback again for an in-use skin.
        RefreshSkinState();
    }
}
