/*
 * One card cell in the atlas grid. setActorRef looks up the actor's skin and card info in their
 * managers, then fills the base actor sub-window, the level label and the max-level mark, followed
 * by the widgets of the card's state and its new tag. Each state has its own set of GameObjects to
 * enable and images to gray; _changeStateShow swaps them by undoing the current state's set before
 * applying the next. The new tag is a sub-prefab loaded on first need and reused while it belongs
 * to the same card. A tap on the select button hands the current card info to clickDelegate.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCardAtlasItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoCardAtlasItem>
{
    private WCGCardInfo                 _m_dCardInfo;
    private WCGSkinRefObj               _m_dSkinRef;
    private EWCGCradItemState           _m_eCurItemState;
    private System.Action<WCGCardInfo>  _m_dClickDelegate;

    private WCGGGUIWndBaseActorItem     _m_wActorWnd;
    private WCGGGUICardCommonNewTag     _m_wNewTag;

    private WCGGGUIWndCommonBattleResItem tempResUIItem;

    public WCGGGUIWndCardAtlasItem(WCGGGUIMonoCardAtlasItem _wnd) : base(_wnd)
    {
        _m_dClickDelegate = null;
    }

    /// <summary>
    /// Returns 0 when no card info is bound yet.
    /// </summary>
    public long cardId
    {
        get
        {
            if (null != _m_dCardInfo)
            {
                return _m_dCardInfo.cardId;
            }
            else
            {
                return 0;
            }
        }
    }

    public long skinID
    {
        get
        {
            if (null == _m_dSkinRef)
            {
                return 0;
            }
            return _m_dSkinRef.id;
        }
    }

    public long actorID
    {
        get
        {
            return _m_dCardInfo.cardId;
        }
    }

    public WCGActorLevel actorLvlRef
    {
        get
        {
            return _m_dCardInfo.actorLevel;
        }
    }

    public System.Action<WCGCardInfo> clickDelegate
    {
        get
        {
            return _m_dClickDelegate;
        }
        set
        {
            _m_dClickDelegate = value;
        }
    }

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_wActorWnd)
        {
            _m_wActorWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wActorWnd)
        {
            _m_wActorWnd.discard();
        }
        _m_wActorWnd = null;

        _m_dClickDelegate = null;

        if (null != _m_wNewTag)
        {
            _m_wNewTag.discard();
        }
        _m_wNewTag = null;
    }

    /// <summary>
    /// Refreshes the actor sub-window with the actor's current skin, but only when that window
    /// shows the changed skin's actor.
    /// </summary>
    public void skinStateChg(WCGCardSkinInfo _cardSkinInfo)
    {
        if (null == _m_dCardInfo)
        {
            return;
        }

        if (null != _m_wActorWnd && _m_wActorWnd.actorRef.id == _cardSkinInfo.actorID)
        {
            _m_wActorWnd.setActorRef(_m_dCardInfo.actorRef, _m_dCardInfo.actorLevel, WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_m_dCardInfo.actorRef.id));
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.monoBaseActor)
        {
            _m_wActorWnd = new WCGGGUIWndBaseActorItem(wnd.monoBaseActor);
        }

        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
        // The cell starts in NONE, so the first _changeStateShow hides and then shows the NONE
        // set.
        _m_eCurItemState = EWCGCradItemState.NONE;
        _changeStateShow(_m_eCurItemState);
    }

    public void setActorRef(WCGActorRefObj _actorRef, WCGActorLevel _actorLvlRef, bool _hasNewTag)
    {
        _setActorRef(_actorRef, _actorLvlRef, _hasNewTag);
    }

    protected void _setActorRef(WCGActorRefObj _actorRef, WCGActorLevel _actorLvlRef, bool _hasNewTag)
    {
        // A missing actor ref or level clears the cell through resetWnd instead of binding it.
        if (null == _actorRef || null == _actorLvlRef)
        {
            resetWnd();
            return;
        }

        _m_dSkinRef = WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_actorRef.id);
        if (null != _m_wActorWnd)
        {
            _m_wActorWnd.setActorRef(_actorRef, _actorLvlRef, _m_dSkinRef);
        }

        // Card info is looked up with the actor id, so actor id and card id are the same key here;
        // without card info, the labels and state are left unchanged.
        _m_dCardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_actorRef.id);
        if (null == _m_dCardInfo)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.cardLevelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _m_dCardInfo.cardLevelUIShow));
        ALUGUICommon.setGameObjEnable(wnd.cardLevelMaxGo, _m_dCardInfo.CardState == EWCGCradItemState.FULL_LEVEL);
        //情况设置
        cardStateRefresh(_m_dCardInfo.CardState);
        refreshCardNewTag(_m_dCardInfo, _hasNewTag);
    }

    public void refreshCardNewTag(WCGCardInfo _cardInfo, bool _hasNewTag)
    {
        if (null == _cardInfo)
        {
            return;
        }

        // A false flag hides an existing tag but keeps it for reuse.
        if (_hasNewTag)
        {
            _showCardNewTagSubPrefab(_cardInfo.cardId);
        }
        else if (null != _m_wNewTag)
        {
            _m_wNewTag.hide();
        }
    }

    private void _showCardNewTagSubPrefab(long _cardId)
    {
        // With no tag yet, one is loaded; a tag for another card is discarded and replaced; a tag
        // for the same card is just shown.
        if (null == _m_wNewTag)
        {
            _loadCardNewTagSubPrefab(_cardId);
        }
        else if (_m_wNewTag.cardId != _cardId)
        {
            _m_wNewTag.discard();
            _loadCardNewTagSubPrefab(_cardId);
        }
        else
        {
            _m_wNewTag.show();
        }
    }

    private void _loadCardNewTagSubPrefab(long _cardId)
    {
        // Loading needs the tag parent and a path info with both an asset path and an object name;
        // otherwise an error is logged and no tag is created.
        if (null == wnd || null == wnd.newTagParent || null == wnd.new_mark_asset_path_info
            || string.IsNullOrEmpty(wnd.new_mark_asset_path_info.assetPath) || string.IsNullOrEmpty(wnd.new_mark_asset_path_info.wndObjName))
        {
            Debug.LogError("配置错误...");
            return;
        }


        // The field is set before loading, so the callback and later calls see this tag; it is
        // shown only once loading completes.
        _m_wNewTag = new WCGGGUICardCommonNewTag(wnd.new_mark_asset_path_info, wnd.newTagParent, _cardId);
        _m_wNewTag.load(() =>
        {
            _m_wNewTag.show();
        });
    }

    public void cardStateRefresh(EWCGCradItemState _state)
    {
        _changeStateShow(_state);

        // Chip states show the usable count and chip progress against chipCombineNum; for example,
        // 3 chips of 10 give a 0.3 slider and "3/10".
        if (_state == EWCGCradItemState.CHIP_CAN_COMPOSITE || _state == EWCGCradItemState.CHIP_CAN_NOT_COMPOSITE)
        {
            if (null == _m_dCardInfo)
            {
                return;
            }

            ALUGUICommon.setLabelTxt(wnd.txtLeftUseTimes, _m_dCardInfo.canUseNum);
            ALUGUICommon.setSliderScale(wnd.sldChipProgress, _m_dCardInfo.chipNum * 1f / _m_dCardInfo.chipCombineNum);
            ALUGUICommon.setLabelTxt(wnd.txtChipProgress, string.Format("{0}/{1}", _m_dCardInfo.chipNum, _m_dCardInfo.chipCombineNum));
        }
        else if (_state == EWCGCradItemState.WHOLE_CARD_RES_NOT_ENOUGH || _state == EWCGCradItemState.WHOLE_CARD_CHIP_NOT_ENOUGH
            || _state == EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP || _state == EWCGCradItemState.WHOLE_CARD_ALL_NOT_ENOUGH)
        {
            // Whole-card states measure chips against the next upgrade's chip_num, so 15 of 20
            // gives 0.75 and "15/20"; a missing upgrade ref skips this.
            if (null == _m_dCardInfo || null == _m_dCardInfo.cardUpRef)
            {
                return;
            }

            ALUGUICommon.setSliderScale(wnd.sldCardProgress, _m_dCardInfo.chipNum * 1f / _m_dCardInfo.cardUpRef.chip_num);
            ALUGUICommon.setLabelTxt(wnd.txtCardProgress, string.Format("{0}/{1}", _m_dCardInfo.chipNum, _m_dCardInfo.cardUpRef.chip_num));
        }
        else if (_state == EWCGCradItemState.FULL_LEVEL)
        {
            // At full level the slider is filled and the label shows only the chip count.
            ALUGUICommon.setSliderScale(wnd.sldCardProgress, 1f);
            ALUGUICommon.setLabelTxt(wnd.txtCardProgress, _m_dCardInfo.chipNum);
        }
    }

    private void _changeStateShow(EWCGCradItemState _state)
    {
        if (null == wnd)
        {
            return;
        }

        // Both lookups happen before _m_eCurItemState changes. The old state's set is undone
        // first, so a GameObject or image shared by both states ends up enabled or grayed.
        WCGGGUIMonoCardInfoItemStateInfo tmpCurState = wnd.getCardItemStateInfo(_m_eCurItemState);
        WCGGGUIMonoCardInfoItemStateInfo tmpNextState = wnd.getCardItemStateInfo(_state);

        _hideStateInfo(tmpCurState);
        _showStateInfo(tmpNextState);

        _m_eCurItemState = _state;
    }

    protected void _showStateInfo(WCGGGUIMonoCardInfoItemStateInfo _stateInfo)
    {
        if (null == _stateInfo)
        {
            return;
        }

        // Enables each listed GameObject, then grays each listed image; _hideStateInfo undoes
        // both.
        for (int i = 0; i < _stateInfo.enableGo.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(_stateInfo.enableGo[i]);
        }

        for (int i = 0; i < _stateInfo.grayList.Count; i++)
        {
            WCGGameCommonInfo.grayImage(_stateInfo.grayList[i]);
        }
    }

    protected void _hideStateInfo(WCGGGUIMonoCardInfoItemStateInfo _stateInfo)
    {
        if (null == _stateInfo)
        {
            return;
        }

        for (int i = 0; i < _stateInfo.enableGo.Count; i++)
        {
            ALUGUICommon.setGameObjDisable(_stateInfo.enableGo[i]);
        }

        for (int i = 0; i < _stateInfo.grayList.Count; i++)
        {
            WCGGameCommonInfo.disgrayImage(_stateInfo.grayList[i]);
        }
    }

    private void _onClickSelectButton(GameObject _go)
    {
        // Sends the bound card info, which may be null if none was bound; the grid ignores null.
        if (null != _m_dClickDelegate)
        {
            _m_dClickDelegate(_m_dCardInfo);
        }
    }
}
