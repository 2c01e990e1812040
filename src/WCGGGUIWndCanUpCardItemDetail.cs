/*
 * Shows the detail popup for one upgradable card and sends the upgrade request when the player
 * confirms. setUpCardDetail pushes a single WCGCardInfo into three child views: the card cell, the
 * property grid and the price grid. It then switches the state-dependent objects and fills the
 * chip counter and slider. While shown, the popup listens for CARD_ATLAS_STATE_CHANGE and redraws
 * when the message concerns the displayed card. _m_eCurItemState remembers which state's objects
 * are currently on, so _changeStateShow can undo them before applying the next state.
 */
using UnityEngine;
using Common;

public class WCGGGUIWndCanUpCardItemDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoCanUpCardItemDetail>
{
    public WCGGGUIWndCanUpCardItemDetail() : base(GarvaFen.EALUIWndLayer.ADDITION) { }

    //----

    public static WCGGGUIWndCanUpCardItemDetail instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndCanUpCardItemDetail();
            return _g_instance;
        }
    }

    //----

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoCanUpCardItemDetail.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoCanUpCardItemDetail.objName; }
    }
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    //----

    protected override void _onShowWnd()
    {
        // Registering on show and unregistering on hide limits redraws to the time the popup is
        // visible.
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, _onCardStateChg);
    }
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, _onCardStateChg);
    }
    protected override void _onDiscard()
    {
        if (_m_wUpCard != null)
        {
            _m_wUpCard.discard();
        }
        _m_wUpCard = null;
        if (_m_wPropertyGrid != null)
        {
            _m_wPropertyGrid.discard();
        }
        _m_wPropertyGrid = null;
        if (_m_wCardDetailResGrid != null)
        {
            _m_wCardDetailResGrid.discard();
        }
        _m_wCardDetailResGrid = null;
        _m_ciCardInfo = null;
    }
    
    private void _onCardStateChg(params object[] objs)
    {
        // The first message argument is cast to WCGCardInfo, so senders must pass the changed card
        // in that position.
        WCGCardInfo cInfo = (WCGCardInfo) objs[0];
        // Changes to other cards are ignored, as are changes arriving before any card has been
        // displayed.
        if (cInfo == null || _m_ciCardInfo == null || _m_ciCardInfo.cardId != cInfo.cardId)
        {
            return;
        }

        this.setUpCardDetail(cInfo);
    }

    protected override void _onReset()
    {
        if (_m_wUpCard != null)
        {
            _m_wUpCard.resetWnd();
        }
        if (_m_wPropertyGrid != null)
        {
            _m_wPropertyGrid.resetWnd();
        }
        if (_m_wCardDetailResGrid != null)
        {
            _m_wCardDetailResGrid.resetWnd();
        }
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoUpCard != null)
        {
            _m_wUpCard = new WCGGGUIWndCanUpCardItem(wnd.monoUpCard);
        }
        if (wnd.monoPropertyGrid != null)
        {
            _m_wPropertyGrid = new WCGGGUIWndCardPropertyGrid(wnd.monoPropertyGrid);
        }
        if (null != wnd.monoCardDetailResGrid)
        {
            _m_wCardDetailResGrid = new WCGGGUIWndCardDetailResGrid(wnd.monoCardDetailResGrid);
        }
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnComfirm, _onClickComfirmBtn);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickCloseBtn);

        // Starting from NONE, this first call hides and then shows NONE's objects, leaving them
        // visible.
        _m_eCurItemState = EWCGCradItemState.NONE;
        _changeStateShow(_m_eCurItemState);
    }

    public void setUpCardDetail(WCGCardInfo _cardInfo)
    {
        _m_ciCardInfo = _cardInfo;

        if (_m_wUpCard != null)
        {
            _m_wUpCard.setCanUpCardItem(_cardInfo);
        }
        if (_m_wPropertyGrid != null)
        {
            _m_wPropertyGrid.setUpCardPropertyList(_cardInfo);
        }
        if (_m_wCardDetailResGrid != null)
        {
            // Unlike the other child views, the price grid is shown explicitly before it is
            // filled.
            _m_wCardDetailResGrid.showWnd();
            _m_wCardDetailResGrid.initAllResItem(_cardInfo.PriceList);
        }

        _changeStateShow(_cardInfo.CardState);

        #region Slider - 碎片数量显示
        // Before unlock the target is chipCombineNum, afterwards cardUpRef.chip_num; for example,
        // 4 chips against 10 reads "4/10" and sets the slider to 0.4.
        GarvaFen.ALUGUICommon.setLabelTxt(
            wnd.chipNumberText,
            string.Format("{0}/{1}",
                          _cardInfo.chipNum,
                         (_cardInfo.isUnlocked ? _cardInfo.cardUpRef.chip_num : _cardInfo.chipCombineNum)));
        GarvaFen.ALUGUICommon.setSliderScale(
            wnd.chipSlider,
            (float)(_cardInfo.chipNum) / (_cardInfo.isUnlocked ? _cardInfo.cardUpRef.chip_num : _cardInfo.chipCombineNum));
        #endregion
    }
    //----
    // 回调

    private void _onClickCloseBtn(GameObject _go)
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCanUpCardDetail>.instance.quitScene();
    }
    private void _onClickComfirmBtn(GameObject _go)
    {
        if (_m_ciCardInfo == null)
        {
            return;
        }
        // Only this state sends the upgrade request, and the popup closes right away without
        // waiting for a reply.
        if (_m_ciCardInfo.CardState == EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP)
        {
            WCGSingleton<WCGCardInfoMgr>.instance.reqCardUpCard(_m_ciCardInfo.cardId);
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCanUpCardDetail>.instance.quitScene();
        }
        else if (_m_ciCardInfo.CardState == EWCGCradItemState.WHOLE_CARD_CHIP_NOT_ENOUGH ||
                _m_ciCardInfo.CardState == EWCGCradItemState.WHOLE_CARD_ALL_NOT_ENOUGH)
        {
            // The text key is the prefix plus the state's enum name, and the required chip count
            // fills the message's placeholder.
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Card_up_error_" + _m_ciCardInfo.CardState), _m_ciCardInfo.cardUpRef.chip_num));
        }
        else if (_m_ciCardInfo.CardState == EWCGCradItemState.WHOLE_CARD_RES_NOT_ENOUGH)
        {
            // No count is formatted in for this state, only the translated text; any other state
            // does nothing.
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Card_up_error_" + _m_ciCardInfo.CardState));
        }
    }

    //----

    private void _changeStateShow(EWCGCradItemState _state)
    {
        if (null == wnd)
        {
            return;
        }
        // The previous state's objects are turned off before the new ones are turned on, so an
        // object listed in both states ends up enabled.
        WCGGGUIMonoCardInfoItemStateInfo preStateInfo = wnd.getCardItemStateInfo(_m_eCurItemState);
        WCGGGUIMonoCardInfoItemStateInfo curStateInfo = wnd.getCardItemStateInfo(_state);

        _hideStateInfo(preStateInfo);
        _showStateInfo(curStateInfo);

        _m_eCurItemState = _state;
    }

    protected void _showStateInfo(WCGGGUIMonoCardInfoItemStateInfo _stateInfo)
    {
        if (_stateInfo == null)
        {
            return;
        }

        // Enables each listed object and grays each listed image; _hideStateInfo does the reverse.
        for (int i = 0; i < _stateInfo.enableGo.Count; i++)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(_stateInfo.enableGo[i]);
        }
        for (int i = 0; i < _stateInfo.grayList.Count; i++)
        {
            WCGGameCommonInfo.grayImage(_stateInfo.grayList[i]);
        }
    }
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

    // ----
    // 界面显示
    // ----

    /// 升级卡牌
    private WCGGGUIWndCanUpCardItem _m_wUpCard;
    /// 属性Cell
    private WCGGGUIWndCardPropertyGrid _m_wPropertyGrid;
    /// 当前卡牌数据
    private WCGCardInfo _m_ciCardInfo;
    /// 升级资源层
    private WCGGGUIWndCardDetailResGrid _m_wCardDetailResGrid;

    // ----

    private EWCGCradItemState _m_eCurItemState;

    // ---------
    private static WCGGGUIWndCanUpCardItemDetail _g_instance = new WCGGGUIWndCanUpCardItemDetail();
}
