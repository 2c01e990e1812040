/*
 * Drives one slot of a card upgrade queue, switching it between three states: locked and awaiting
 * purchase, unlocked but empty, and holding a card being upgraded. Callers choose the state
 * through either initItemInfo overload or unlock. Each of these records the state, shows one of
 * three GameObject groups from the mono view and hides the other two. The detail button then acts
 * on the recorded state: it opens a speed-up popup for the held card, opens the card list, or
 * invokes the PurchaseQueue callback. While shown, the slot listens for card state broadcasts and
 * keeps its stored card info current for the same card id.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCardUpQueueItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardUpQueueItem>
{
    private WCGCardInfo _m_dCardInfo;

    private WCGGuiWndSprite _m_wCardItemWnd;

    private bool _m_bIsUnlock;

    private System.Action<WCGCardInfo> _m_eSpeedUp;

    private System.Action _m_ePurchaseQueue;

    private WCGCardItemState _m_eItemState;

    private WCGGuiWndSprite _m_wResIcon;

    private LANRARIAShopGoodsPriceInfo _m_dPurchaseCost;

    public WCGGGUIWndCardUpQueueItem(WCGGGUIMonoCardUpQueueItem _wnd) : base(_wnd)
    {
        _m_eSpeedUp = null;
        _m_ePurchaseQueue = null;
    }

    public System.Action<WCGCardInfo> SpeedUp
    {
        get
        {
            return _m_eSpeedUp;
        }
        set
        {
            _m_eSpeedUp = value;
        }
    }

    public System.Action PurchaseQueue
    {
        get
        {
            return _m_ePurchaseQueue;
        }
        set
        {
            _m_ePurchaseQueue = value;
        }
    }

    public long CardId
    {
        get
        {
            // Reads 0 whenever no card info is stored, so callers comparing ids get 0 instead of a
            // null dereference.
            return _m_dCardInfo == null ? 0 : _m_dCardInfo.cardId;
        }
    }

    public bool IsUnlock
    {
        get
        {
            return _m_bIsUnlock;
        }
    }

    public WCGCardItemState ItemState
    {
        get
        {
            return _m_eItemState;
        }
    }


    protected override void _onShowWnd()
    {
        // Registered on show and removed on hide so a hidden slot ignores broadcasts; removal with
        // a freshly built delegate still matches, since delegates compare by target and method.
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, new BroadcastCallBack(_onCardStateChg));
    }


    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, new BroadcastCallBack(_onCardStateChg));
    }


    protected override void _onReset()
    {
        // Only the sprite textures are released here; the sprite wrappers, callbacks and stored
        // card info are kept.
        if (_m_wCardItemWnd != null) {
            _m_wCardItemWnd.discardTexture();
        }
        if (_m_wResIcon != null) {
            _m_wResIcon.discardTexture();
        }
    }


    protected override void _onDiscard()
    {
        // Drops both sprite wrappers and both callbacks so the discarded slot holds no references
        // to them.
        if (_m_wCardItemWnd != null) {
            _m_wCardItemWnd.discard();
        }
        _m_wCardItemWnd = null;
        if (_m_wResIcon != null) {
            _m_wResIcon.discardTexture();
        }
        _m_wResIcon = null;
        _m_eSpeedUp = null;
        _m_ePurchaseQueue = null;
    }


    protected override void _onWndInitDone()
    {
        if (null == wnd) {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.detailBtn, _onDetailBtnClick);
        if (wnd.onCardItemImage != null) {
            _m_wCardItemWnd = new WCGGuiWndSprite(wnd.onCardItemImage);
        }
        if (wnd.resImage != null) {
            _m_wResIcon = new WCGGuiWndSprite(wnd.resImage);
        }
        // The purchase cost is resolved once, from the general config's rename_cost; the price
        // label and resource icon are filled only when this yields a value, and the icon also
        // needs its sprite wrapper.
        _m_dPurchaseCost = WCGSingleton<WCGPlayerResourceMgr>.instance.transfromUnifromInfo(
                               WCGSingleton<WCGRefCoreMgr>.instance.general.rename_cost);
        if (_m_dPurchaseCost != null) {
            ALUGUICommon.setLabelTxt(wnd.priceText, _m_dPurchaseCost.num);
            if (_m_wResIcon != null) {
                _m_wResIcon.setTexture(_m_dPurchaseCost.resIcon);
            }
        }
    }


    /// <summary>
    /// Fills the held-card view: switches visibility to the held-card group, writes the current and
    /// next level labels (a card showing level 3 gives labels for 3 and 4), stores the card and
    /// sets the sprite from the card's actor small_icon. Null input leaves everything untouched.
    /// </summary>
    private void _setOnCardUpShowDeal(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null) {
            return;
        }
        _setPendingPurchaseShow(false);
        _setNotCardUpShow(false);
        _setOnCardUpShow(true);
        for (int i = 0; i < wnd.onCardUpShouList.Count; ++i) {
            ALUGUICommon.setGameObjEnable(wnd.onCardUpShouList[i]);
        }
        ALUGUICommon.setLabelTxt(wnd.levelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                                     "#*Level", _cardInfo.cardLevelUIShow));
        ALUGUICommon.setLabelTxt(wnd.nextLevelText,
                                 WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _cardInfo.cardLevelUIShow + 1));
        _m_dCardInfo = _cardInfo;
        if (_m_wCardItemWnd != null) {
            _m_wCardItemWnd.setTexture(_cardInfo.actorRef.small_icon);
        }
    }

    private void _setOnCardUpShow(bool _show)
    {
        // Each of the three visibility helpers toggles every object in its list and does nothing
        // while the view or the list is missing.
        if (wnd == null || wnd.onCardUpShouList == null) {
            return;
        }
        for (int i = 0; i < wnd.onCardUpShouList.Count; ++i) {
            ALUGUICommon.setGameObjEnable(wnd.onCardUpShouList[i], _show);
        }
    }

    private void _setNotCardUpShow(bool _show)
    {
        if (wnd == null || wnd.notCradUpShowList == null) {
            return;
        }
        for (int i = 0; i < wnd.notCradUpShowList.Count; ++i) {
            ALUGUICommon.setGameObjEnable(wnd.notCradUpShowList[i], _show);
        }
    }

    private void _setPendingPurchaseShow(bool _show)
    {
        if (wnd == null || wnd.pendingPurchaseShowList == null) {
            return;
        }
        for (int i = 0; i < wnd.pendingPurchaseShowList.Count; ++i) {
            ALUGUICommon.setGameObjEnable(wnd.pendingPurchaseShowList[i], _show);
        }
    }


    public void initItemInfo(WCGCardInfo _cardInfo)
    {
        // Any call of this overload, with a card or with null, marks the slot unlocked; null means
        // unlocked with no card.
        _m_bIsUnlock = true;
        _m_dCardInfo = _cardInfo;
        if (_cardInfo == null) {
            _m_eItemState = WCGCardItemState.UNLOCK_NOT_CARD_UP;
            _setOnCardUpShow(false);
            _setPendingPurchaseShow(false);
            _setNotCardUpShow(true);
            return;
        }
        _m_eItemState = WCGCardItemState.ON_CARD_UP;
        _setOnCardUpShowDeal(_cardInfo);
        _setNotCardUpShow(false);
        _setPendingPurchaseShow(false);
        _setOnCardUpShow(true);
    }

    public void initItemInfo()
    {
        // Puts the slot into the locked state and shows only the pending-purchase group;
        // _m_bIsUnlock and the stored card info are left as they were.
        _m_eItemState = WCGCardItemState.NOT_UNLOCK;
        _setNotCardUpShow(false);
        _setOnCardUpShow(false);
        _setPendingPurchaseShow(true);
    }


    private void _onCardStateChg(params object[] objs)
    {
        // objs[0] must be a WCGCardInfo. Broadcasts for another card id, or arriving while
        // this slot holds no card, are ignored.
        WCGCardInfo _tempCardInfo = (WCGCardInfo)objs[0];
        if (_m_dCardInfo == null || _tempCardInfo == null || _m_dCardInfo.cardId != _tempCardInfo.cardId) {
            return;
        }
        // The broadcast instance replaces the stored one, so a later detail click passes the
        // newest data to the speed-up popup.
        _m_dCardInfo = _tempCardInfo;
        cardStateRefresh();
    }

    public void cardStateRefresh()
    {
    }

    public void unlock()
    {
        // Reuses the null-card path, leaving the slot unlocked and empty.
        initItemInfo(null);
    }


    private void _onDetailBtnClick(UnityEngine.GameObject _go)
    {
        // Converts the detail button's world position to screen space through the full canvas
        // camera; the speed-up popup receives this point.
        Vector2 _ls_pos = RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,
                          wnd.detailBtn.transform.position);
        // The click is dispatched on the state last set by initItemInfo or unlock; a locked slot
        // with no PurchaseQueue assigned ignores it.
        if (_m_eItemState == WCGCardItemState.ON_CARD_UP) {
            WCGGGUIWndCanUpCardSpeedUp.instance.init(_m_dCardInfo, _ls_pos);
        } else if (_m_eItemState == WCGCardItemState.UNLOCK_NOT_CARD_UP) {
            // Scrolling of the card list is switched off before it opens and switched back on in
            // the callback given to showWnd.
            WCGGGUIWndCanUpCardList.instance.enableScrollRect(false);
            WCGGGUIWndCanUpCardList.instance.showWnd(() => {
                WCGGGUIWndCanUpCardList.instance.enableScrollRect(true);
            });
        } else if (_m_eItemState == WCGCardItemState.NOT_UNLOCK && _m_ePurchaseQueue != null) {
            _m_ePurchaseQueue();
        }
    }
}
