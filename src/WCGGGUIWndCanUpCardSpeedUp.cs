/*
 * Shows a popup for speeding up one card's upgrade. init stores the card, fills the level labels
 * and item icon, prices the speed-up, wires the button, places the popup at a screen point and
 * shows it. _refreshResCost caches the price from WCGCardInfoMgr, and _speedUp checks funds
 * against that cached price before sending the reduce-time request for the card id. A per-frame
 * task started by _changeCountDownTime drives _update, which redraws the remaining time and
 * re-prices once per changed second, and hides the popup when time runs out. _onDiscard releases
 * the sub-widgets and stops the task, while _onReset blanks them for reuse.
 */
using Common;
using UnityEngine.UI;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndCanUpCardSpeedUp : _AWCGGGUIBasicWnd<WCGGGUIMonoCanUpCardSpeedUp>{
    /// <summary>
    /// Created eagerly; the instance getter recreates it only if this field has been set to null.
    /// </summary>
    private static WCGGGUIWndCanUpCardSpeedUp _g_instance = new WCGGGUIWndCanUpCardSpeedUp();

    private WCGGGUIWndCardUpQueueGrid _m_wCardUpQueueGrid;

    private WCGGGUIWndCardPropertyGrid _m_wPropertyGrid;

    private WCGCardInfo _m_aCardInfo;

    private WCGGGUIWndCommonItem _m_wSpriteWnd;

    private WCGGuiWndSprite _m_wResIcon;

    /// <summary>
    /// Last price from _refreshResCost, which _speedUp reads instead of re-pricing; it is null
    /// until the first refresh.
    /// </summary>
    private priceInfo _m_aRrice;

    /// <summary>
    /// Original priceText color, captured in _onWndInitDone and restored once the cost is
    /// affordable after being shown in red.
    /// </summary>
    private Color _m_cRefColor;

    public WCGGGUIWndCanUpCardSpeedUp() : base(EALUIWndLayer.ADDITION) { }

    public static WCGGGUIWndCanUpCardSpeedUp instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCanUpCardSpeedUp();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCanUpCardSpeedUp.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCanUpCardSpeedUp.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onDiscard() {
        if (_m_wCardUpQueueGrid != null) {
            _m_wCardUpQueueGrid.discard();
        }
        _m_wCardUpQueueGrid = null;

        if (_m_wSpriteWnd != null)
        {
            _m_wSpriteWnd.discard();
        }
        _m_wSpriteWnd = null;

        if (_m_wResIcon != null) {
            _m_wResIcon.discardTexture();
        }
        _m_wResIcon = null;

        if (_m_wPropertyGrid != null) {
            _m_wPropertyGrid.discard();
        }
        _m_wPropertyGrid = null;

        // Disabling the task keeps _update from running against the discarded window.
        if (_m_ctUpdateTask != null)
        {
            _m_ctUpdateTask.setDisable();
        }
        _m_ctUpdateTask = null;
    }

    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (_m_wCardUpQueueGrid != null) {
            _m_wCardUpQueueGrid.resetWnd();
            
        }
        if (_m_wSpriteWnd != null)
        {
            _m_wSpriteWnd.resetWnd();
        }
        // Reset releases only the icon texture; the sprite wrapper stays for the next setTexture.
        if (_m_wResIcon != null) {
            _m_wResIcon.discardTexture();
        }
        if (_m_wPropertyGrid != null) {
            _m_wPropertyGrid.resetWnd();
        }
    }

    protected override void _onShowWnd() {
        if (_m_aCardInfo == null) {
            return;
        }
        if (_m_wPropertyGrid != null) {
            _m_wPropertyGrid.setUpCardPropertyList(_m_aCardInfo);
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd) {
            return;
        }
        if (wnd.monoItem != null)
        {
            _m_wSpriteWnd = new WCGGGUIWndCommonItem(wnd.monoItem);
        }

        if (wnd.resImage != null) {
            _m_wResIcon = new WCGGuiWndSprite(wnd.resImage);
        }
        ALUGUICommon.combineBtnClick(wnd.quitBtn, _onQuitBrnClick);

        if (wnd.monoPropertyGrid != null) {
            _m_wPropertyGrid = new WCGGGUIWndCardPropertyGrid(wnd.monoPropertyGrid);
        }

        if (wnd.priceText != null) {
            _m_cRefColor = wnd.priceText.color;
        }
    }


    private void _refreshResCost() {
        if (_m_aCardInfo == null) {
            
            return;
        }

        _m_aRrice = WCGSingleton<WCGCardInfoMgr>.instance.getSpeedUpCost(_m_aCardInfo);
        // Without a price, the icon and text keep whatever was drawn before.
        if (_m_aRrice == null || _m_aRrice.priceInfoObj == null) {
            return;
        }
        
        if (_m_wResIcon != null) {
            _m_wResIcon.setTexture(_m_aRrice.priceInfoObj.resIcon);
        }


        if (wnd != null) {
            // The shown total is the unit amount times the count, so 10 per unit and 3 units
            // displays 30.
            ALUGUICommon.setLabelTxt(wnd.priceText, _m_aRrice.priceInfoObj.num * _m_aRrice.num);

            if (wnd.priceText != null) {
                // Affordability is checked for the currency in subId and the amount
                // priceInfoObj.num; a false result turns the text red.
                ALUGUICommon.setUIObjColor(wnd.priceText, WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int)_m_aRrice.priceInfoObj.subId, _m_aRrice.priceInfoObj.num, false) ? _m_cRefColor : Color.red);
            }
        }
    }
    

    //倒计时
    private long curTime;
    private long lastTime;
    /// <summary>
    /// Deadline in whole seconds on the Time.realtimeSinceStartup clock; _update subtracts the
    /// current time from it.
    /// </summary>
    private long _m_lCountdownTime;
    private WCGFrameCommonTask _m_ctUpdateTask;
    /// <summary>
    /// Any running task is disabled first, so only one _update loop ticks for this window.
    /// </summary>
    private void _changeCountDownTime(long _countDownTiem)
    {
        _m_lCountdownTime = _countDownTiem;
        if (_m_ctUpdateTask != null)
        {
            _m_ctUpdateTask.setDisable();
        }
        _m_ctUpdateTask = WCGFrameCommonTask.startTask(_update);
    }
    
    private void _update()
    {
        // Remaining seconds, with the current time truncated: a deadline of 5000 at realtime
        // 4270.6 gives 730.
        curTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;
        if (curTime <= 0)
        {
            if (_m_ctUpdateTask != null)
            {
                _m_ctUpdateTask.setDisable();
            }
            hideWnd();
            return;
        }

        // _update runs every frame, but the label and price refresh only when the whole-second
        // value changes.
        if (curTime != lastTime)
        {
            lastTime = curTime;
            _setCountdownTimeView(lastTime);
            _refreshResCost();
        }
    }
    private void _setCountdownTimeView(long _time)
    {
        if (null == wnd || _time <= 0)
        {
            return;
        }
        // Formats the time as hh:mm:ss, so 730 gives 00:12:10; hours are not capped, so 100000
        // gives 27:46:40.
        ALUGUICommon.setLabelTxt(wnd.downTimeText, string.Format("{0:D2}:{1:D2}:{2:D2}", _time / 3600, (_time % 3600) / 60, _time % 60));
    }


    private void _onClickSpeedUpBtn(GameObject _go) {
        _speedUp();
    }

    private void _speedUp() {

        if (_m_aCardInfo == null) {
            return;
        }
        if (_m_aRrice == null || _m_aRrice.priceInfoObj == null) {
            Debug.LogError("get speedUp price error!");
            return;
        }
        if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int)_m_aRrice.priceInfoObj.subId, _m_aRrice.priceInfoObj.num, false))
        {
            // The tip text uses the translated currency name, looked up by "#*" plus the enum
            // name.
            WCGGGUIWndCenterTips.instance.showTextInfo(
                string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*not_enough"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + (EWCGCurrency)(int)_m_aRrice.priceInfoObj.subId))); 
            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_004_AtlasOp.make_008_ReqReduceCardUpNeedTime(_m_aCardInfo.cardId));
    }

    private void _goShopping(string _str) {
        // Confirm leaves the card-info addition scene and enters the main scene; cancel has no
        // callback.
        WCGPMesMgr.instance.showTwoBtnMes(string.Format( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*go_go_shop_buy"), _str), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"), delegate {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.quitScene();
            _ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterScene();
        });
    }

    public void init(WCGCardInfo _cardInfo, Vector2 _vec) {
        if (_cardInfo == null)
        {
            return;
        }

        _m_aCardInfo = _cardInfo;
        // The two labels show the current level and the level after it.
        ALUGUICommon.setLabelTxt(wnd.curLevelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _m_aCardInfo.cardLevelUIShow));
        ALUGUICommon.setLabelTxt(wnd.nextLevelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _m_aCardInfo.cardLevelUIShow + 1));

        if (_m_wSpriteWnd != null)
        {
            _m_wSpriteWnd.setItem(new ItemData(EWCGItemType.CARD, (int)_cardInfo.cardId, 1), null, false);
        }

        _refreshResCost();
        ALUGUICommon.combineBtnClick(wnd.speedUpBtn, _onClickSpeedUpBtn);

        setWndPos(_vec);
        showWnd();
    }

    public void setWndPos(Vector2 _screenPos) {
        if (wnd == null) {
            return;
        }
        
        Vector2 vec2;
        // Converts the screen point into the popup root's local space through the full canvas
        // camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.gameObject.GetComponent<RectTransform>(), _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out vec2);
        // Only x follows the point; y keeps the rect's current anchored y.
        ALUGUICommon.setUIPos(wnd.wndRect, new Vector2(vec2.x, wnd.wndRect.anchoredPosition.y));
    }

    private void _onQuitBrnClick(GameObject _go) {
        hideWnd();
    }

}
