/*
 * Shows the icon background picker inside the player details view. It has a grid of backgrounds
 * and a right bar that previews the selected one with the player's current icon. The right bar
 * shows a single action widget, chosen from the background's lock state. Grid clicks, the
 * background manager's unlock callback and the player-parameter change message all lead to
 * _refreshRightBar for the selected background. init must run after the window is shown and
 * selects the background in use; while shown, a per-frame task counts down a timed unlock and
 * relocks the background when its time runs out.
 */
using UnityEngine;

using System;

using GarvaFen;

public class WCGGGUIWndPlayerDetailsChangeIconBgk : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoPlayerDetailsChangeIconBgk>
{
    private WCGGGUIWndCommonHeadIconItem            _m_wDetailsIconBgk = null;

    private WCGGGUIWndIconBgkGrid                    _m_wIconBgkGrid = null;

    private WCGGGUIWndBagPriceItem                    _m_wIconBgkPriceBtn = null;
    private WCGBagPriceData                            _m_dIconBgkPriceData = null;

    /// <summary>
    /// Background previewed in the right bar. It is set by init and by grid clicks, and read by the
    /// frame task, the button handlers and both refresh callbacks.
    /// </summary>
    private WCGIconBgk                                _m_iCurSelectIconBgk = null;

    /// <summary>
    /// Read from the player info on every access, so comparisons always see the id in use at that
    /// moment, including right after a change request has gone through.
    /// </summary>
    private long                                    _m_lUsingIconBgkId
    {
        get
        {
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo[
                EWCGPlayerParam.ICON_BGK];
        }
    }

    /// <summary>
    /// Whole seconds left on a timed unlock, recomputed each frame. _m_fShowLeftTime holds the
    /// value last written to the label, so the text is only rewritten when the second changes.
    /// </summary>
    private int                                     _m_fTempLeftTime = 0;
    private int                                     _m_fShowLeftTime = 0;

    /// <summary>
    /// Per-frame task that runs _update; it is created in _onShowWnd and discarded in _onHideWnd.
    /// </summary>
    private WCGMonoTaskFrameCall                    _m_ftFrameTask = null;


    public WCGGGUIWndPlayerDetailsChangeIconBgk(Transform _parent) : base(_parent)
    {}

    protected override string                       _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoPlayerDetailsChangeIconBgk.assetPath;
        }
    }

    protected override string                       _monoObjName
    {
        get
        {
            return WCGGGUIMonoPlayerDetailsChangeIconBgk.objName;
        }
    }


    protected override ALResourceCore               _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override Texture                      _defaultReplaceTexture
    {
        get
        {
            return WCGGameCommonInfo.instance.obj.defaultTexture;
        }
    }

    protected override _AALUITextureCacheMgr        _textureCacheMgr
    {
        get
        {
            return WCGGGUITextureCacheMgr.instance;
        }
    }


    /// <summary>
    /// Discards the three sub-widgets and detaches the grid, unlock and message handlers that
    /// _onWndInitDone registered.
    /// </summary>
    protected override void                         _onDiscard()
    {
        if (_m_wIconBgkGrid != null)
            _m_wIconBgkGrid.discard();

        if (_m_wDetailsIconBgk != null)
            _m_wDetailsIconBgk.discard();

        if (_m_wIconBgkPriceBtn != null)
            _m_wIconBgkPriceBtn.discard();

        _m_wIconBgkGrid.clickItemDelegate -= _onClickIconBgk;
        WCGSingleton<WCGIconBgkMgr>.instance.unlockDelegate -= _onUnlockIconBgk;

        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onChangeIconBgk);
    }

    /// <summary>
    /// Stopping the countdown here means a hidden window does no per-frame work.
    /// </summary>
    protected override void                         _onHideWnd()
    {
        _discardUpdateTask();
    }

    protected override void                         _onReset()
    {
        if (_m_wIconBgkGrid != null)
            _m_wIconBgkGrid.resetWnd();

        if (_m_wDetailsIconBgk != null)
            _m_wDetailsIconBgk.resetWnd();

        if (_m_wIconBgkPriceBtn != null)
            _m_wIconBgkPriceBtn.resetWnd();
    }

    protected override void                         _onShowWnd()
    {
        _initUpdateTask();
    }


    /// <summary>
    /// Can be called when no task exists; it always leaves the field null.
    /// </summary>
    private void                                    _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
            _m_ftFrameTask.discard();
        _m_ftFrameTask = null;
    }

    private void                                    _initUpdateTask()
    {
        // Discarding first means showing the window twice does not leave two frame tasks running.
        _discardUpdateTask();

        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(
            _update);
    }

    /// <summary>
    /// Countdown for a background whose unlock has an end point, comparing lockedTimeSinceStart
    /// with Time.realtimeSinceStartup; a value of 0 means no end and is labelled as permanent by
    /// _refreshRightBar. Example: lockedTimeSinceStart 1000.0 at realtimeSinceStartup 876.4 gives
    /// (int)123.6 = 123 seconds, shown as 00:02:03.
    /// </summary>
    private void                                    _update()
    {
        if (_m_iCurSelectIconBgk == null)
            return;

        if (_m_iCurSelectIconBgk.isUnlock
         && _m_iCurSelectIconBgk.lockedTimeSinceStart > 0)
        {
            _m_fTempLeftTime = (int)(_m_iCurSelectIconBgk.lockedTimeSinceStart - Time.realtimeSinceStartup);

            // When time is up, the background is marked locked locally, and reqLockedUsingIconBgk
            // is called if the player is wearing it. The bar and grid are then redrawn with the
            // locked state. Because isUnlock is now false, later frames skip the countdown.
            if (_m_fTempLeftTime <= 0)
            {
                _m_iCurSelectIconBgk.isUnlock = false;

                if (_m_iCurSelectIconBgk == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk)
                    WCGSingleton<WCGIconBgkMgr>.instance.reqLockedUsingIconBgk();

                _refreshRightBar(_m_iCurSelectIconBgk);

                if (_m_wIconBgkGrid != null)
                    _m_wIconBgkGrid.refreshItemList();

                return;
            }
            else if (_m_fShowLeftTime != _m_fTempLeftTime)
            {
                _m_fShowLeftTime = _m_fTempLeftTime;
                ALUGUICommon.setLabelTxt(
                    wnd.allowUseTime,
                    transTimeToStr(_m_fShowLeftTime));
            }
        }
    }
     /// <summary>
    /// 将秒转换为天：小时：分：秒显示格式
    /// </summary>
    private int days;
    /// <summary>
    /// Scratch fields reused by transTimeToStr; their values only matter during one call.
    /// </summary>
    private int hours;
    private int minutes;
    private int seconds;
    /// <summary>
    /// Example: 90061 seconds splits into 1 day, 1 hour, 1 minute and 1 second. Since part of a day
    /// remains, the day count is rounded up to 2 and passed to the "#*numDay" translation. Exactly
    /// 86400 stays at 1 day. 3725 seconds has no whole day and formats as 01:02:05.
    /// </summary>
    private string transTimeToStr(int _time){
        days = _time / 86400;
        hours = (_time % 86400) / 3600;
        minutes = (_time % 86400 % 3600) / 60;
        // _time % 60 equals the remainder left after the day and hour parts, because 86400 and
        // 3600 are both multiples of 60.
        seconds = _time % 60;
        //返回结果
        if(days>0){
            if(hours>0 || minutes>0 || seconds>0){
                days = days+1;
            }
            return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*numDay", days);
        }else{
            return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
        }
    }

    /// <summary>
    /// Sub-widgets are created only when their prefab references are set. The price data is always
    /// created, because _refreshRightBar writes into it without checking for null.
    /// </summary>
    protected override void                         _onWndInitDone()
    {
        if (wnd.iconBgkGrid != null)
            _m_wIconBgkGrid = new WCGGGUIWndIconBgkGrid(
                wnd.iconBgkGrid);
            
        if (wnd.rightBarHead != null)
            _m_wDetailsIconBgk = new WCGGGUIWndCommonHeadIconItem(
                wnd.rightBarHead);

        if (wnd.unlockPriceBtn != null)
        {
            _m_wIconBgkPriceBtn = new WCGGGUIWndBagPriceItem(
                wnd.unlockPriceBtn);
            _m_wIconBgkPriceBtn.clickDelegate = _onClickUnlockBtn;
        }
        _m_dIconBgkPriceData = new WCGBagPriceData();

        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onChangeIconBgk);
        // This assignment replaces any handler previously assigned to the manager's
        // unlockDelegate.
        WCGSingleton<WCGIconBgkMgr>.instance.unlockDelegate = _onUnlockIconBgk;
    
        _m_wIconBgkGrid.clickItemDelegate = _onClickIconBgk;
    
        ALUGUICommon.combineBtnClick(
            wnd.useBtn,
            _onClickUseBtn);
    }

    /// <summary>
    /// Runs after showWnd. It resets the countdown state and selects the background the player
    /// currently uses, so the right bar opens on that background.
    /// </summary>
    public void                                     init()
    {
        if (_m_wIconBgkGrid != null)
        {
            _m_wIconBgkGrid.showWnd();
            _m_wIconBgkGrid.init();
        }

        _m_fShowLeftTime = 0;
        _m_fTempLeftTime = 0;

        _m_iCurSelectIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(
            _m_lUsingIconBgkId, false);

        _refreshRightBar(_m_iCurSelectIconBgk);
    }

    /// <summary>
    /// Rebuilds the right bar for one background and does nothing for null. Action choice: locked
    /// and not buyable shows cannot-use; unlocked and in use shows using; locked but buyable shows
    /// the price button; unlocked and not in use shows the use button. These four cases cover every
    /// combination, so exactly one widget is shown after _hideAllFuncBtn clears them all.
    /// </summary>
    private void                                    _refreshRightBar(
        WCGIconBgk _iconBgk)
    {
        if (_iconBgk == null)
            return;

        long playerIconId = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[
            EWCGPlayerParam.ICON];

        var iconObj = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.getPlayerIcon(
            playerIconId);
        
        if (_m_wDetailsIconBgk != null)
            _m_wDetailsIconBgk.initIconAndBgk(iconObj, _iconBgk);

        _hideAllFuncBtn();

        if (!_iconBgk.isUnlock && !_iconBgk.canUnlockByCosting)
        {
            ALUGUICommon.setGameObjEnable(wnd.cannotUseBtn, true);
        }
        else if (_iconBgk.isUnlock
            && _iconBgk.id == _m_lUsingIconBgkId)
        {
            ALUGUICommon.setGameObjEnable(wnd.usingBtn, true);
        }
        else if (!_iconBgk.isUnlock
            && _iconBgk.canUnlockByCosting)
        {
            // Only the first cost entry is shown on the price button, even when unlockCostList
            // holds several; the unlock handler checks all of them.
            if (_iconBgk.refObj != null
             && _iconBgk.refObj.unlockCostList != null
             && _iconBgk.refObj.unlockCostList.Count > 0)
            {
                _m_dIconBgkPriceData.setData(
                    _iconBgk.refObj.unlockCostList[0].uniform_item_id,
                    _iconBgk.refObj.unlockCostList[0].num);
            }

            if (_m_wIconBgkPriceBtn != null)
            {
                _m_wIconBgkPriceBtn.showWnd();
                _m_wIconBgkPriceBtn.init(_m_dIconBgkPriceData);
            }
        }
        else if (_iconBgk.isUnlock
         && _iconBgk.id != _m_lUsingIconBgkId)
        {
            ALUGUICommon.setGameObjEnable(wnd.useBtn, true);
        }

        // A timed unlock, meaning unlocked with a nonzero lockedTimeSinceStart, gets no text here;
        // _update fills the label on later frames.
        if (_iconBgk.isUnlock
            && _iconBgk.lockedTimeSinceStart == 0)
        {
            ALUGUICommon.setLabelTxt(
                wnd.allowUseTime,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                    "#*allow_use_icon_bgk_forever"));
        }
        else if (!_iconBgk.isUnlock)
        {
            ALUGUICommon.setLabelTxt(
                wnd.allowUseTime,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                    "#*not_unlock_icon_bgk"));
        }

        ALUGUICommon.setLabelTxt(
            wnd.des,
            WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                _iconBgk.des));

        ALUGUICommon.setLabelTxt(
            wnd.txtName,
            WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                _iconBgk.name));
        
        // The use-time title is shown only for unlocked backgrounds.
        ALUGUICommon.setGameObjEnable(
            wnd.useTimeTitle,
            _iconBgk.isUnlock);
    }

    private void                                    _hideAllFuncBtn()
    {
        ALUGUICommon.setGameObjEnable(wnd.cannotUseBtn, false);
        ALUGUICommon.setGameObjEnable(wnd.useBtn, false);
        ALUGUICommon.setGameObjEnable(wnd.usingBtn, false);

        if (_m_wIconBgkPriceBtn != null)
            _m_wIconBgkPriceBtn.hideWnd();
    }

    /// <summary>
    /// Sends a change request only when the selection differs from the background in use. The bar
    /// updates later through the player-parameter message.
    /// </summary>
    private void                                    _onClickUseBtn(GameObject _btn)
    {
        if (_m_iCurSelectIconBgk == null)
            return;
        if (_m_iCurSelectIconBgk.id != _m_lUsingIconBgkId)
        { // 请求切换形象框
            WCGSingleton<WCGIconBgkMgr>.instance.reqChgIconBgk(
                _m_iCurSelectIconBgk.id);
        }
    }

    /// <summary>
    /// Walks every cost entry and maps its uniform item id to a currency through the reference
    /// map's sub_id. The first currency the player lacks opens the shop prompt and ends the
    /// handler, so the unlock confirmation appears only when every cost can be paid.
    /// </summary>
    private void                                    _onClickUnlockBtn(
        WCGGGUIWndBagPriceItem _priceItem)
    {
        if (_m_iCurSelectIconBgk != null
            && !_m_iCurSelectIconBgk.isUnlock
            && _m_iCurSelectIconBgk.canUnlockByCosting)
        { // 添加前端展示的判断
            LANRARIAGoodsPriceInfoObj refPrice = null;
            EWCGCurrency currency = EWCGCurrency.NONE;
            for (int i = 0; i < _m_iCurSelectIconBgk.refObj.unlockCostList.Count; i++)
            {
                refPrice = _m_iCurSelectIconBgk.refObj.unlockCostList[i];
                currency = (EWCGCurrency)(int)WCGSingleton<
                    WCGRefCoreMgr>.instance.uniformMap.getRef(
                        refPrice.uniform_item_id).sub_id;

                if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(
                    currency,
                    refPrice.num))
                {
                    _guideToShopping(currency);
                    return;
                }
            }

            _confirmUnlock(_m_iCurSelectIconBgk);
        }
    }

    /// <summary>
    /// Returns without any prompt when the shop recharge view cannot be entered. On confirm, the
    /// player details scene is closed before the shop view is queued.
    /// </summary>
    private void                                _guideToShopping(
        EWCGCurrency _buyRes)
    {
        if (!WCGGStageMain.instance.judgeViewEnterEnable(
            EWCGUIViewType.SHOP_RECHARGE))
            return;
        
        WCGPMesMgr.instance.showTwoBtnMes(string.Format(WCGSingleton<
                WCGTextTranslate>.instance.getLanguage("#*go_go_shop_buy"),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _buyRes)),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"), () => {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.quitScene();
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(
                new WCGGUIWndQueueMainReuseNode(
                    EWCGUIViewType.SHOP_RECHARGE));
        });
    }

    /// <summary>
    /// Builds one translated confirmation line per cost entry and joins them with no separator. The
    /// lambda captures _iconBgk, so the unlock request uses the background passed in even if the
    /// selection changes while the dialog is open.
    /// </summary>
    private void                                    _confirmUnlock(
        WCGIconBgk _iconBgk)
    {
        if (_iconBgk == null)
            return;

        string txt = string.Empty;
        LANRARIAGoodsPriceInfoObj price = null;
        for (int i = 0; i < _iconBgk.refObj.unlockCostList.Count; i++)
        {
            price = _iconBgk.refObj.unlockCostList[i];
            txt += WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                "#*confirm_payment_purchase",
                price.num,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*"+ (EWCGCurrency)(int)WCGSingleton<
                    WCGRefCoreMgr>.instance.uniformMap.getRef(price.uniform_item_id).sub_id));
        }

        WCGPMesMgr.instance.showTwoBtnMes(txt,
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null,
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"), () => {

                // 发送解锁请求
                WCGSingleton<WCGIconBgkMgr>.instance.reqUnlockIconBgk(_iconBgk.id);
        });
    }


    /// <summary>
    /// Reselecting the same background is ignored, which skips a redundant refresh.
    /// </summary>
    private void                                    _onClickIconBgk(
        WCGIconBgk _iconBgk)
    {
        if (_iconBgk == null)
            return;
        if (_m_iCurSelectIconBgk == _iconBgk)
            return;

        _m_iCurSelectIconBgk = _iconBgk;
        _refreshRightBar(_iconBgk);
    }

    /// <summary>
    /// Handler for ON_PLAYER_PARAM_CHANGE, ignored while hidden. The grid is always redrawn, but
    /// the right bar only when the selection is now the player's current background, for example
    /// right after a change request from the use button has been applied.
    /// </summary>
    private void                                    _onChangeIconBgk(
        System.Object[] objs)
    {
        if (!isShow)
            return;
        
        if (_m_wIconBgkGrid != null)
            _m_wIconBgkGrid.refreshItemList();

        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk
            == _m_iCurSelectIconBgk)
        {
            _refreshRightBar(_m_iCurSelectIconBgk);
        }
    }

    /// <summary>
    /// Called by the background manager after an unlock and ignored while hidden. The right bar is
    /// redrawn only when the unlocked background is the selected one, which replaces the price
    /// button with the use button.
    /// </summary>
    private void                                    _onUnlockIconBgk(
        WCGIconBgk _bgk)
    {
        if (!isShow)
            return;

        if (_m_wIconBgkGrid != null)
            _m_wIconBgkGrid.refreshItemList();

        if (_bgk == _m_iCurSelectIconBgk)
        {
            _refreshRightBar(_bgk);
        }
    }

}
