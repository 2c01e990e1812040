/*
 * Drives a card detail window: _onWndInitDone wraps the window's mono components in sub-window
 * objects, and setCardInfo then pushes one WCGCardInfo into all of them (race background,
 * tab-dependent base info, chip progress, state-driven objects, quality colour, upgrade cost grid,
 * skin panel and body model). Showing the window subscribes to card atlas messages and player
 * resource changes and selects the ACTOR tab. Hiding removes those same subscriptions. The current
 * card, selected tab, displayed state and body load info live in fields that buttons and message
 * handlers reuse, so most refreshes go back through setCardInfo. _onReset clears display state so
 * the window can be reused, while _onDiscard tears sub-objects down and nulls them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndCardInfo : _AWCGGGUIBasicWnd<WCGGGUIMonoCardInfo>
{
    /// <summary>
    /// Created eagerly. The getter below builds a new instance only if this field has been set to
    /// null.
    /// </summary>
    private static WCGGGUIWndCardInfo _g_instance = new WCGGGUIWndCardInfo();
    public static WCGGGUIWndCardInfo instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCardInfo();
            }
            return _g_instance;
        }
    }

    //-------------------------------data------------------------
    private List<WCGGGUIWndCardInfoTabItem> _m_lTabList;
    /// <summary>
    /// The tab whose mono tabType is BUILDING. If several tabs have that type, the last one in
    /// monoTabList is kept. setCardInfo uses it without a null check.
    /// </summary>
    private WCGGGUIWndCardInfoTabItem _m_wBuildingTab;
    /// <summary>
    /// Background objects that belong to the building tab, taken from the window by that tab's
    /// type. They are shown and hidden together with the tab.
    /// </summary>
    private List<GameObject> _m_lBuildingTabBgList;
    private List<WCGGGUIWndCommonPlayerResItem> _m_wResItemList;
    /// <summary>
    /// Load record for the body model now on screen. _dealloadBodyInfo compares its actorRef and
    /// skinRef with the request to decide whether a reload is needed.
    /// </summary>
    private WCGGGUIBodyActorLoadInfo _m_bodyActorLoadInfo;
    private WCGGuiWndTexture _m_wRaceBgWnd;
    private WCGGGUIWndCardBaseInfo _m_wCardBaseInfoWnd;
    private WCGGGUIWndCommonPlayerResGrid _m_wUpgradeCardCostGrid;
    private WCGCardInfo _m_ciCardInfo;
    /// <summary>
    /// State whose objects are currently shown. _setStateShow reads it to know which set of objects
    /// to turn off first.
    /// </summary>
    private EWCGCradItemState _m_eCurItemState;
    /// <summary>
    /// Currently highlighted tab, or null. _onTabSelect ignores a request for this same tab.
    /// </summary>
    private WCGGGUIWndCardInfoTabItem _m_wSelectTabItem;
    private WCGGGUIWndCardSkin _m_wCardSkin;
    /// <summary>
    /// Skin add-property widgets, reused by index across skins. Entries are appended only when
    /// their asynchronous load finishes.
    /// </summary>
    private List<WCGGGUICardSkinAddProperInfo> _m_lCardSkinAddProperInfoList;
    
    //-------------------------------override--------------------
    protected WCGGGUIWndCardInfo() : base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }
    protected override string _monoAssetPath { get { return WCGGGUIMonoCardInfo.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCardInfo.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    public List<WCGGGUIWndCommonPlayerResItem> resItemList
    {
        get { return this._m_wResItemList; }
    }
    /// <summary>
    /// Subscriptions here are matched one-for-one by _onHideWnd, so repeated show/hide cycles do
    /// not stack handlers.
    /// </summary>
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, this._onCardChipNumChg);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_UNLOCK, this._onCardUnlock);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, this._onCardStateChg);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += this._onPlayerResChg;
        if (this._m_wCardBaseInfoWnd != null)
        {
            this._m_wCardBaseInfoWnd.showWnd();
        }
        // Clears the old selection first. Otherwise, when the previous tab was ACTOR, the same-tab
        // guard in _onTabSelect would skip the refresh that _selectTab triggers.
        if (this._m_wSelectTabItem != null)
        {
            this._m_wSelectTabItem.setSelected(false);
            this._m_wSelectTabItem = null;
        }
        this._selectTab(WCGUICardDetailTabEnum.ACTOR);
        this._showPlayerRes();
        if (this._m_wUpgradeCardCostGrid != null)
        {
            this._m_wUpgradeCardCostGrid.showWnd();
        }
        // Re-enables the switch buttons on every show, so hideSwitchCardButton has to be called
        // after the window is shown.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnLeft, true);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnRight, true);
    }
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, this._onCardChipNumChg);
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_UNLOCK, this._onCardUnlock);
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, this._onCardStateChg);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= this._onPlayerResChg;
    }
    /// <summary>
    /// Resets sub-windows but keeps them. Skin add-property widgets are discarded and the list
    /// emptied, while the list object survives for the next skin.
    /// </summary>
    protected override void _onReset()
    {
        if (this._m_lTabList != null)
        {
            WCGGGUIWndCardInfoTabItem tabItemWnd = null;
            for (int i = 0; i < this._m_lTabList.Count; i++)
            {
                tabItemWnd = this._m_lTabList[i];
                if (tabItemWnd == null)
                {
                    continue;
                }
                tabItemWnd.resetWnd();
            }
        }

        if(this._m_wRaceBgWnd != null)
        {
            this._m_wRaceBgWnd.discardTexture();
        }

        if (this._m_wResItemList != null)
        {
            WCGGGUIWndCommonPlayerResItem item = null;
            for (int i = 0; i < this._m_wResItemList.Count; i++)
            {
                item = this._m_wResItemList[i];
                if (item == null)
                {
                    continue;
                }
                item.resetWnd();
            }
        }

        if (this._m_wCardBaseInfoWnd != null)
        {
            this._m_wCardBaseInfoWnd.resetWnd();
        }

        if (this._m_wUpgradeCardCostGrid != null)
        {
            this._m_wUpgradeCardCostGrid.resetWnd();
        }
        if(this._m_wCardSkin != null)
        {
            this._m_wCardSkin.resetWnd();
        }
        if (this._m_lCardSkinAddProperInfoList != null)
        {
            WCGGGUICardSkinAddProperInfo addProInfo = null;
            for (int i = 0; i < this._m_lCardSkinAddProperInfoList.Count; i++)
            {
                addProInfo = this._m_lCardSkinAddProperInfoList[i];
                if (addProInfo == null)
                {
                    continue;
                }
                addProInfo.discard();
                addProInfo = null;
            }
            this._m_lCardSkinAddProperInfoList.Clear();
        }
    }
    /// <summary>
    /// Full teardown. Every sub-object is discarded and its reference nulled, except _m_lTabList,
    /// which is only emptied.
    /// </summary>
    protected override void _onDiscard()
    {
        if (this._m_lTabList != null)
        {
            WCGGGUIWndCardInfoTabItem tabItemWnd = null;
            for (int i = 0; i < this._m_lTabList.Count; i++)
            {
                tabItemWnd = this._m_lTabList[i];
                if (tabItemWnd == null)
                {
                    continue;
                }
                tabItemWnd.discard();
            }
            this._m_lTabList.Clear();
        }

        if (this._m_wRaceBgWnd != null)
        {
            this._m_wRaceBgWnd.discard();
        }
        this._m_wRaceBgWnd = null;

        if (this._m_wResItemList != null)
        {
            WCGGGUIWndCommonPlayerResItem item = null;
            for (int i = 0; i < this._m_wResItemList.Count; i++)
            {
                item = this._m_wResItemList[i];
                if (item == null)
                {
                    continue;
                }
                item.discard();
            }
            this._m_wResItemList.Clear();
            this._m_wResItemList = null;
        }
        if (this._m_bodyActorLoadInfo != null)
        {
            this._m_bodyActorLoadInfo.discard();
        }
        this._m_bodyActorLoadInfo = null;

        if (this._m_wCardBaseInfoWnd != null)
        {
            this._m_wCardBaseInfoWnd.discard();
        }
        this._m_wCardBaseInfoWnd = null;

        if (this._m_wUpgradeCardCostGrid != null)
        {
            this._m_wUpgradeCardCostGrid.discard();
        }
        this._m_wUpgradeCardCostGrid = null;

        if (this._m_wCardSkin != null)
        {
            this._m_wCardSkin.discard();
        }
        this._m_wCardSkin = null;

        if (this._m_lCardSkinAddProperInfoList != null)
        {
            WCGGGUICardSkinAddProperInfo addProInfo = null;
            for (int i = 0; i < this._m_lCardSkinAddProperInfoList.Count; i++)
            {
                addProInfo = this._m_lCardSkinAddProperInfoList[i];
                if (addProInfo == null)
                {
                    continue;
                }
                addProInfo.discard();
                addProInfo = null;
            }
            this._m_lCardSkinAddProperInfoList.Clear();
            this._m_lCardSkinAddProperInfoList = null;
        }

    }
    /// <summary>
    /// Runs once the mono is available and does nothing when it is missing. It binds buttons, then
    /// builds a wrapper for each usable mono part. Nulls in monoTabList are skipped.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, this._onClickCloseBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnLeft, this._onClickLeftBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnRight, this._onClickRightBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnUpgradeCard, this._onClickCardUpGrade);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnMaxLevel, this._onClickMaxLevel);
        
        this._m_lTabList = new List<WCGGGUIWndCardInfoTabItem>();
        if (wnd.monoTabList != null)
        {
            WCGGGUIMonoCardInfoTabItem monoTab = null;
            WCGGGUIWndCardInfoTabItem tabItem = null;
            for (int i = 0; i < wnd.monoTabList.Count; i++)
            {
                monoTab = wnd.monoTabList[i];
                if (monoTab == null)
                {
                    continue;
                }
                tabItem = new WCGGGUIWndCardInfoTabItem(monoTab);
                // Remembers the building tab so setCardInfo can hide it for cards whose actor is
                // itself a building.
                if(monoTab.tabType == WCGUICardDetailTabEnum.BUILDING)
                {
                    this._m_wBuildingTab = tabItem;
                }
                // Every tab starts unselected and reports clicks to _onTabSelect.
                tabItem.setSelected(false);
                tabItem.clickDelegate += this._onTabSelect;
                this._m_lTabList.Add(tabItem);
            }
        }
        if(this._m_wBuildingTab != null)
        {
            this._m_lBuildingTabBgList = wnd.getTabBgList(this._m_wBuildingTab.wnd.tabType);
        }
         
        if(null != wnd.cardInfoBg)
        {
            this._m_wRaceBgWnd = new WCGGuiWndTexture(wnd.cardInfoBg);
        }
        
        this._m_wResItemList = new List<WCGGGUIWndCommonPlayerResItem>();
        if (wnd.monoResDataList != null)
        {
            WCGGGUIMonoResData resData = null;
            for (int i = 0; i < wnd.monoResDataList.Count; i++)
            {
                resData = wnd.monoResDataList[i];
                // Skips entries that are null, have currency NONE or have no item mono, so
                // _m_wResItemList holds only displayable resources.
                if (resData == null
                    || resData.resType == EWCGCurrency.NONE
                    || resData.monoResItem == null)
                {
                    continue;
                }
                this._m_wResItemList.Add(new WCGGGUIWndCommonPlayerResItem(resData));
            }
        }

        if (wnd.monoCardBaseInfo != null)
        {
            this._m_wCardBaseInfoWnd = new WCGGGUIWndCardBaseInfo(wnd.monoCardBaseInfo);
        }

        if (wnd.monoUpgradeCostGrid != null)
        {
            this._m_wUpgradeCardCostGrid = new WCGGGUIWndCommonPlayerResGrid(wnd.monoUpgradeCostGrid);
        }

        if (wnd.monoCardSkin != null)
        {
            this._m_wCardSkin = new WCGGGUIWndCardSkin(wnd.monoCardSkin);
        }

        this._m_lCardSkinAddProperInfoList = new List<WCGGGUICardSkinAddProperInfo>();
        // Starts in NONE. Because the current and new states are the same here, _setStateShow
        // hides and then shows the NONE objects, which leaves them on.
        this._m_eCurItemState = EWCGCradItemState.NONE;
        this._setStateShow(this._m_eCurItemState);
        
    }

    /// <summary>
    /// Hides the previous/next card buttons until the next _onShowWnd turns them back on.
    /// </summary>
    public void hideSwitchCardButton()
    {
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnLeft, false);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnRight, false);
    }

    /// <summary>
    /// A missing card or actorRef resets the window instead of leaving old card data partly shown.
    /// </summary>
    public void refreshCard(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null || _cardInfo.actorRef == null)
        {
            this.resetWnd();
            return;
        }
        this.setCardInfo(_cardInfo);
    }
    /// <summary>
    /// Stores the card even when it is null, in which case the UI is left as it was. Otherwise
    /// every section is refreshed from this card.
    /// </summary>
    public void setCardInfo(WCGCardInfo _cardInfo)
    {
        this._m_ciCardInfo = _cardInfo;
        if (this._m_ciCardInfo == null)
        {
            return;
        }
        if (this._m_wRaceBgWnd != null)
        {
            if(_cardInfo.raceRef != null){
                this._m_wRaceBgWnd.showWnd();
                this._m_wRaceBgWnd.setTexture(_cardInfo.raceRef.tex_cardinfo_bg);
            } else {
                this._m_wRaceBgWnd.hideWnd();
            }
        }
        // Building cards hide the building tab by scaling it to 0, not by disabling it, and also
        // hide its background objects.
        if (_cardInfo.actorRef.actor_type == EWCGActorType.BUILDING)
        {
            GarvaFen.ALUGUICommon.setUIObjScale(this._m_wBuildingTab.rectTransform, 0);
            GarvaFen.ALUGUICommon.setGameObjEnable(this._m_lBuildingTabBgList, false);
        }
        else
        {
            GarvaFen.ALUGUICommon.setUIObjScale(this._m_wBuildingTab.rectTransform, 1);
            GarvaFen.ALUGUICommon.setGameObjEnable(this._m_lBuildingTabBgList, true);
        }
        if (this._m_wSelectTabItem != null)
        {
            // A building card has no building tab to show, so a selected BUILDING tab falls back
            // to ACTOR. _selectTab reaches _showCardBaseInfo through _onTabSelect. Any other
            // selected tab is refreshed in place.
            if (this._m_wSelectTabItem.wnd.tabType == WCGUICardDetailTabEnum.BUILDING
                && _cardInfo.actorRef.actor_type == EWCGActorType.BUILDING)
            {
                this._selectTab(WCGUICardDetailTabEnum.ACTOR);
            }
            else
            {
                this._showCardBaseInfo(_cardInfo, this._m_wSelectTabItem.wnd.tabType);
            }
        }
        this._showCardAtlas(this._m_ciCardInfo.cardId);
        this._refreshCardState();
        this._showCardQualityColor();
        if (this._m_wUpgradeCardCostGrid != null)
        {
            this._m_wUpgradeCardCostGrid.refreshWidnow(_cardInfo.PriceList);
        }
        // With no skins or no skin widget, the default body and name are shown. Otherwise the skin
        // panel is filled and the body uses the skin that WCGCardSkinMgr returns for this actor.
        List<WCGSkinRefObj> skinRefList = this._m_ciCardInfo.SkinRefList;
        bool hasSkinList = skinRefList != null && skinRefList.Count > 0;
        if(hasSkinList == false || this._m_wCardSkin == null)
        {
            if (this._m_wCardSkin != null)
            {
                this._m_wCardSkin.hideWnd();
            }
            this.ShowBodyActorObj(null);
        }
        else
        {
            this._m_wCardSkin.showWnd();
            this._m_wCardSkin.SetData(this._m_ciCardInfo);
            this.ShowBodyActorObj(WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(this._m_ciCardInfo.actorRef.id));
        }
    }
   
    /// <summary>
    /// Forwarded only when the id matches the card on display, so a request aimed at a different
    /// card does nothing.
    /// </summary>
    public void openRestrainAttack(long _cardId, EWCGActorPanelPropertyType _actorPanelProType)
    {
        if (this._m_ciCardInfo == null
            || this._m_ciCardInfo.cardId != _cardId)
        {
            return;
        }
        if (this._m_wCardBaseInfoWnd != null)
        {
            this._m_wCardBaseInfoWnd.openRestrainAttack(_actorPanelProType);
        }
    }

    //-------------------------------function--------------------
    private void _showBuildingTabBg(bool _show)
    {
        if (this._m_lBuildingTabBgList == null)
        {
            return;
        }
        for (int i = 0; i < this._m_lBuildingTabBgList.Count; i++)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(this._m_lBuildingTabBgList[i], _show);
        }
    }
    /// <summary>
    /// The ACTOR tab shows the card itself. The BUILDING tab shows a new card built from the
    /// level's condition_actor at the same card level. Any other tab type passes a null card. The
    /// flag is true only for hero cards.
    /// </summary>
    private void _showCardBaseInfo(WCGCardInfo _card, WCGUICardDetailTabEnum _tabType)
    {
        if (_card == null)
        {
            return;
        }
        WCGCardInfo showCardInfo = null;
        if (_tabType == WCGUICardDetailTabEnum.ACTOR)
        {
            showCardInfo = _card;
        }
        else if (_tabType == WCGUICardDetailTabEnum.BUILDING)
        {
            showCardInfo = new WCGCardInfo(_card.actorLevel.condition_actor, _card.cardLevel);
        }
        if (_m_wCardBaseInfoWnd != null)
        {
            _m_wCardBaseInfoWnd.setCardBaseInfo(showCardInfo, _card.actorRef.actor_type == EWCGActorType.HERO, null);
        }
    }
    /// <summary>
    /// Selects the first tab of the given type through _onTabSelect. If no tab matches, the
    /// selection stays as it was.
    /// </summary>
    private void _selectTab(WCGUICardDetailTabEnum _tabType)
    {
        WCGGGUIWndCardInfoTabItem tabItemWnd = null;
        for (int i = 0; i < this._m_lTabList.Count; i++)
        {
            tabItemWnd = this._m_lTabList[i];
            if (tabItemWnd == null
                || tabItemWnd.wnd == null)
            {
                continue;
            }
            if (tabItemWnd.wnd.tabType == _tabType)
            {
                this._onTabSelect(tabItemWnd);
                break;
            }
        }
    }

    /// <summary>
    /// Ignores ids other than the shown card's, so message handlers can pass any card id to it.
    /// </summary>
    private void _showCardAtlas(long _cardId)
    {
        if (this._m_ciCardInfo == null
            || this._m_ciCardInfo.cardId != _cardId)
        {
            return;
        }
        // With no next level, the bar is full and the label shows only the chip count.
        if (this._m_ciCardInfo.nextLevelCardUpRef == null)
        {
            GarvaFen.ALUGUICommon.setSliderScale(wnd.sldChipProgress, 1);
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtChipProgress, this._m_ciCardInfo.chipNum);
        }
        else if (this._m_ciCardInfo.cardUpRef != null)
        {
            // Unlocked cards compare chips with the upgrade cost. Locked ones compare with the
            // number needed to combine. Example: 30 chips against a cost of 50 gives a scale of
            // 0.6 and the label "30/50".
            GarvaFen.ALUGUICommon.setSliderScale(
                wnd.sldChipProgress,
                (float)this._m_ciCardInfo.chipNum
                / (float)(this._m_ciCardInfo.isUnlocked ? this._m_ciCardInfo.cardUpRef.chip_num : this._m_ciCardInfo.chipCombineNum));
            GarvaFen.ALUGUICommon.setLabelTxt(
                wnd.txtChipProgress,
                string.Format("{0}/{1}", this._m_ciCardInfo.chipNum, this._m_ciCardInfo.isUnlocked ? this._m_ciCardInfo.cardUpRef.chip_num : this._m_ciCardInfo.chipCombineNum));
        }
    }
    /// <summary>
    /// Redraws only when the card's state differs from the one shown.
    /// </summary>
    private void _refreshCardState()
    {
        if (this._m_ciCardInfo == null)
        {
            return;
        }
        if (this._m_eCurItemState != this._m_ciCardInfo.CardState)
        {
            this._setStateShow(this._m_ciCardInfo.CardState);
        }
    }
    /// <summary>
    /// Hides the old state's objects before showing the new one, so objects listed in both states
    /// stay enabled.
    /// </summary>
    private void _setStateShow(EWCGCradItemState _newState)
    {
        WCGGGUIMonoCardInfoItemStateInfo curInfo = wnd.getCardItemStateInfo(this._m_eCurItemState);
        WCGGGUIMonoCardInfoItemStateInfo newInfo = wnd.getCardItemStateInfo(_newState);
        this._hideStateInfo(curInfo);
        this._showStateInfo(newInfo);
        this._m_eCurItemState = _newState;
    }
    /// <summary>
    /// Reverses _showStateInfo: disables the listed objects and removes the gray effect from the
    /// listed images.
    /// </summary>
    protected void _hideStateInfo(WCGGGUIMonoCardInfoItemStateInfo _stateInfo)
    {
        if (_stateInfo == null)
        {
            return;
        }
        for (int i = 0; i < _stateInfo.enableGo.Count; i++)
        {
            GarvaFen.ALUGUICommon.setGameObjDisable(_stateInfo.enableGo[i]);
        }
        for (int i = 0; i < _stateInfo.grayList.Count; i++)
        {
            WCGGameCommonInfo.disgrayImage(_stateInfo.grayList[i]);
        }
    }
    protected void _showStateInfo(WCGGGUIMonoCardInfoItemStateInfo _stateInfo)
    {
        if (_stateInfo == null)
        {
            return;
        }
        for (int i = 0; i < _stateInfo.enableGo.Count; i++)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(_stateInfo.enableGo[i]);
        }
        for (int i = 0; i < _stateInfo.grayList.Count; i++)
        {
            WCGGameCommonInfo.grayImage(_stateInfo.grayList[i]);
        }
    }
    /// <summary>
    /// Looks up quality data by the actor quality cast to int. When there is no entry, the current
    /// colours are left unchanged.
    /// </summary>
    private void _showCardQualityColor()
    {
        if (this._m_ciCardInfo == null
            || wnd.qualityColorControlList == null)
        {
            return;
        }
        WCGActorQualityRefObj qualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)this._m_ciCardInfo.actorRef.quality);
        if (qualityRef == null)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setUIObjColor(wnd.qualityColorControlList, qualityRef.color);
    }
    //--------------event- response-------------------------------
    private void _onTabSelect(WCGGGUIWndCardInfoTabItem _tabItemWnd)
    {
        if (_tabItemWnd == null
            || this._m_wSelectTabItem == _tabItemWnd)
        {
            return;
        }
        if (this._m_wSelectTabItem != null)
        {
            this._m_wSelectTabItem.setSelected(false);
        }
        this._m_wSelectTabItem = _tabItemWnd;
        if (this._m_wSelectTabItem != null)
        {
            this._m_wSelectTabItem.setSelected(true);
            this._showCardBaseInfo(this._m_ciCardInfo, this._m_wSelectTabItem.wnd.tabType);
        }
    }

    /// <summary>
    /// A null skin means the default actor body and name, and a skin means that skin's body, name
    /// and extras. Nothing happens without a card.
    /// </summary>
    public void ShowBodyActorObj(WCGSkinRefObj _skinRef)
    {
        if (this._m_ciCardInfo == null)
        {
            return;
        }
        this._dealloadBodyInfo(_skinRef);
        this._dealNameAndDescInfo(_skinRef);
    }

    /// <summary>
    /// Without a skin, the actor name is shown, the non-default-skin group is scaled to 0 and every
    /// add-property widget is hidden.
    /// </summary>
    private void _dealNameAndDescInfo(WCGSkinRefObj _skinRef)
    {
        if (this._m_ciCardInfo == null || wnd == null)
        {
            return;
        }
        if (_skinRef == null)
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName, this._m_ciCardInfo.actorRef.getName());
            GarvaFen.ALUGUICommon.setUIObjScale(wnd.showGOforNotDefaultSkin, 0);
            this._hideCardSkinAddProperInfoForNotUse(0);
        }
        else
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skinRef.name));
            GarvaFen.ALUGUICommon.setUIObjScale(wnd.showGOforNotDefaultSkin, 1);
            // Reuses existing widgets by index and loads new ones for the rest, then hides
            // leftovers. Example: 2 widgets and 3 properties refresh indexes 0–1 and load a third.
            // 2 widgets and 1 property refresh index 0 and hide index 1.
            if (this._m_lCardSkinAddProperInfoList != null && _skinRef.propertyTransInfoList != null)
            {
                WCGSkinPropertyTransInfo propertyTrans = null;
                int addProInfoNum = this._m_lCardSkinAddProperInfoList.Count;
                for (int i = 0; i < _skinRef.propertyTransInfoList.Count; i++)
                {
                    propertyTrans = _skinRef.propertyTransInfoList[i];
                    if (addProInfoNum > i)
                    {
                        this._m_lCardSkinAddProperInfoList[i].refreshData(propertyTrans);
                    }
                    else
                    {
                        this._loadInfoForAddPropertyAndDesc(propertyTrans);
                    }                 
                }
                this._hideCardSkinAddProperInfoForNotUse(_skinRef.propertyTransInfoList.Count);
            }

            // An empty description hides the description block. Otherwise the text is translated
            // and shown.
            if (_skinRef.desc.Equals(String.Empty))
            {
                GarvaFen.ALUGUICommon.setGameObjDisable(wnd.descRoot);
            }
            else
            {
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.descRoot);
                GarvaFen.ALUGUICommon.setLabelTxt(wnd.descText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skinRef.desc));
            }
        }
   }

    /// <summary>
    /// Hides widgets from _beginIndex to the end of the list. An index at or past the count does
    /// nothing.
    /// </summary>
    private void _hideCardSkinAddProperInfoForNotUse(int _beginIndex)
    {
        if (this._m_lCardSkinAddProperInfoList == null || _beginIndex >= this._m_lCardSkinAddProperInfoList.Count)
        {
            return;
        }
        WCGGGUICardSkinAddProperInfo addPropertyInfo = null;
        for (int i = _beginIndex;  i < this._m_lCardSkinAddProperInfoList.Count; i++)
        {
            addPropertyInfo = this._m_lCardSkinAddProperInfoList[i];
            if (addPropertyInfo == null)
            {
                continue;
            }
            addPropertyInfo.hideWnd();
        }
    }
    /// <summary>
    /// Loads a widget under the description root. A widget that loads successfully is refreshed and
    /// appended. A failed load is logged and never enters the list.
    /// </summary>
    private void _loadInfoForAddPropertyAndDesc(WCGSkinPropertyTransInfo _skinPropertyTransInfo)
    {     
        WCGGGUICardSkinAddProperInfo skinPropertyTransInfo = new WCGGGUICardSkinAddProperInfo(_skinPropertyTransInfo,
                wnd.txtAddiTionDescRoot,
                this.wnd.asset_path_info);
        skinPropertyTransInfo.load(() =>
        {
            if (skinPropertyTransInfo.wnd == null)
            {
                Debug.LogError("skinPropertyTransInfo.wnd load fail!");
                return;
            }
            skinPropertyTransInfo.refreshData();
            this._m_lCardSkinAddProperInfoList.Add(skinPropertyTransInfo);
        });
    }


    /// <summary>
    /// Decides whether the body model must be reloaded, then shows the current one.
    /// </summary>
    private void _dealloadBodyInfo(WCGSkinRefObj _skinRef)
    {
        if (this._m_ciCardInfo == null)
        {
            return;
        }
        // A load record for a different actor is always dropped first, so a card switch forces a
        // fresh load.
        if (this._m_bodyActorLoadInfo != null && this._m_bodyActorLoadInfo.actorRef != this._m_ciCardInfo.actorRef)
        {
            this._m_bodyActorLoadInfo.discard();
            this._m_bodyActorLoadInfo = null;
        }

       // The default body is loaded when none exists or when the current one came from a skin. A
       // default body that is already loaded is kept.
       if (_skinRef == null)
       {
           if (this._m_bodyActorLoadInfo != null)
           {
               if (this._m_bodyActorLoadInfo.skinRef != null)
               {
                   this._m_bodyActorLoadInfo.discard();
                   this._loadBodyActorDefualt();
               }
           }
           else
           {
               this._loadBodyActorDefualt();
           }
       }
       else
       {
           // A skinned body is reloaded only when the requested skin differs from the loaded one.
           if (this._m_bodyActorLoadInfo != null)
           {
               if (this._m_bodyActorLoadInfo.skinRef != _skinRef)
               {
                    this._m_bodyActorLoadInfo.discard();
                    this._loadBodyActorBySkin(_skinRef);
               }
           }
           else
           {
               this._loadBodyActorBySkin(_skinRef);
           }
       }
       if (this._m_bodyActorLoadInfo.wnd != null)
       {
           this._m_bodyActorLoadInfo.wnd.showWnd();
       }
    }
    /// <summary>
    /// Replaces the load record field. The callback reads the field when the load finishes.
    /// </summary>
    private void _loadBodyActorBySkin(WCGSkinRefObj _skinRef)
    {
        if (_skinRef == null || wnd == null)
        {
            return;
        }

        this._m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(_skinRef, this.wnd.actorBodyPos, this.wnd.actor_body_order_in_layer);
        this._m_bodyActorLoadInfo.load(() =>
        {
            if (this._m_bodyActorLoadInfo.wnd == null)
            {
                Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                return;
            }
            this._m_bodyActorLoadInfo.wnd.showWnd();
        });
    }
    /// <summary>
    /// Same as _loadBodyActorBySkin but keyed by the card's actor instead of a skin.
    /// </summary>
    private void _loadBodyActorDefualt()
    {
        if (this._m_ciCardInfo == null || wnd == null)
        {
            return;
        }
        this._m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(this._m_ciCardInfo.actorRef, this.wnd.actorBodyPos, this.wnd.actor_body_order_in_layer);
        this._m_bodyActorLoadInfo.load(() =>
        {
            if (this._m_bodyActorLoadInfo.wnd == null)
            {
                Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                return;
            }
            this._m_bodyActorLoadInfo.wnd.showWnd();
        });
    }
    /// <summary>
    /// Refreshes every resource item from the resource manager, whichever currency actually
    /// changed.
    /// </summary>
    private void _showPlayerRes()
    {
        WCGGGUIWndCommonPlayerResItem resItem = null;
        for (int i = 0; i < this._m_wResItemList.Count; i++)
        {
            resItem = this._m_wResItemList[i];
            resItem.setItem(WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(resItem.resType));
        }
    }

    //--------------event- response-------------------------------
    private void _onClickCloseBtn(GameObject _go)
    {
        // Closing rolls the UI queue back the same way an Escape press does.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
    private void _onClickUpQueueDetailBtn(GameObject _go)
    {
        WCGSingleton<WCGCardInfoMgr>.instance.showCardUpGradeQueue();
    }
    /// <summary>
    /// Acts on the card state: one state sends the upgrade request, and the chip shortage states
    /// show a translated tip that takes the enum name as key and the chip cost as argument.
    /// </summary>
    public void _onClickCardUpGrade(GameObject _go)
    {
        if (this._m_ciCardInfo == null)
        {
            return;
        }
        if (this._m_ciCardInfo.CardState == EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP)
        {
            WCGSingleton<WCGCardInfoMgr>.instance.reqCardUpCard(this._m_ciCardInfo.cardId);
        }
        else if (this._m_ciCardInfo.CardState == EWCGCradItemState.WHOLE_CARD_CHIP_NOT_ENOUGH
            || this._m_ciCardInfo.CardState == EWCGCradItemState.WHOLE_CARD_ALL_NOT_ENOUGH)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Card_up_error_" + _m_ciCardInfo.CardState), this._m_ciCardInfo.cardUpRef.chip_num));
        }
        else if (this._m_ciCardInfo.CardState == EWCGCradItemState.WHOLE_CARD_RES_NOT_ENOUGH)
        {
            // Checks each price in order and stops at the first resource the manager reports as
            // not enough.
            LANRARIAShopGoodsPriceInfo price = null;
            for (int i = 0; i < this._m_ciCardInfo.PriceList.Count; i++)
            {
                price = this._m_ciCardInfo.PriceList[i];
                if (price == null)
                {
                    continue;
                }
                bool result = WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)price.subId, price.num, true);
                if (!result)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Steps to the card before the current one and also pushes it to the skill window, so both
    /// windows stay on the same card.
    /// </summary>
    private void _onClickLeftBtn(GameObject _go)
    {
        WCGCardInfo card = WCGSingleton<WCGCardInfoMgr>.instance.getLastCard(this._m_ciCardInfo);
        this.setCardInfo(card);
        WCGGGUIWndCardInfoSkill.instance.setCardInfo(card);
    }
    private void _onClickRightBtn(GameObject _go)
    {
        WCGCardInfo card = WCGSingleton<WCGCardInfoMgr>.instance.getNextCard(this._m_ciCardInfo);
        this.setCardInfo(card);
        WCGGGUIWndCardInfoSkill.instance.setCardInfo(card);
    }

    /// <summary>
    /// The payload carries the card at index 0. Only an update for the card on display is applied.
    /// </summary>
    private void _onCardStateChg(params object[] objs)
    {
        if (this._m_ciCardInfo == null)
        {
            return;
        }
        WCGCardInfo card = objs[0] as WCGCardInfo;
        if (card != null && card.cardId == this._m_ciCardInfo.cardId)
        {
            this.setCardInfo(card);
        }
    }
    /// <summary>
    /// The payload carries the card at index 1. The chip bar is scaled to 0 for unlocked cards and
    /// to 1 otherwise, then redrawn if that card is on display.
    /// </summary>
    private void _onCardChipNumChg(params object[] _objs)
    {
        WCGCardInfo card = _objs[1] as WCGCardInfo;
        if (card != null)
        {
            GarvaFen.ALUGUICommon.setUIObjScale(wnd.rectChipProgress, (card != null && card.isUnlocked) ? 0 : 1);
            this._showCardAtlas(card.cardId);
        }
    }
    /// <summary>
    /// The payload carries the card id at index 0 as a boxed long.
    /// </summary>
    private void _onCardUnlock(params object[] _objs)
    {
        long cardId = (long)_objs[0];
        this._showCardAtlas(cardId);
    }
    private void _onPlayerResChg(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        this._showPlayerRes();
    }
    private void _onClickMaxLevel(GameObject _go)
    {
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*card_up_max_tip"));
    }

}
