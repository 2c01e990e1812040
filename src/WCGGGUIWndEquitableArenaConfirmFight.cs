/*
 * Shows the confirmation panel for one equitable arena. init copies an arena info into the name,
 * description, target win count, four reward grids, challenge cost and a countdown to the next
 * free try. The fight button checks again for free tries or enough currency, then asks
 * WCGEquitableArenaMgr to open the arena and rolls the UI queue back; the back and quit buttons
 * only roll back. Reward buttons toggle detail grids on click or long press and hide them on
 * release. While the countdown runs, a frame task ticks it and redraws the cost at zero; hiding
 * the panel stops that task.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WCGGGUIWndEquitableArenaConfirmFight : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoEquitableArenaConfirmFight>
{
    public WCGGGUIWndEquitableArenaConfirmFight(WCGGGUIMonoEquitableArenaConfirmFight _wnd) :
        base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// Stops the countdown task so it does not run while the panel is hidden. Only a later init
    /// restarts it.
    /// </summary>
    protected override void _onHideWnd()
    {
        _discardUpdateTask();
    }

    /// <summary>
    /// Releases textures and clears the grids but keeps the wrappers and _m_dEquitableArenaInfo, so
    /// a later init can fill them again.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wtImage != null)
        {
            _m_wtImage.discardTexture();
        }

        if (_m_wMaxRewardGrid != null)
        {
            _m_wMaxRewardGrid.resetWnd();
        }

        if (_m_wMinHaveRewardGrid != null)
        {
            _m_wMinHaveRewardGrid.resetWnd();
        }

        if (_m_wLongPressMaxRewardGrid != null)
        {
            _m_wLongPressMaxRewardGrid.resetWnd();
        }

        if (_m_wLongPressMinHaveRewardGrid != null)
        {
            _m_wLongPressMinHaveRewardGrid.resetWnd();
        }

        if (_m_wCurrencyIcon != null)
        {
            _m_wCurrencyIcon.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wtImage != null)
        {
            _m_wtImage.discard();
        }

        _m_wtImage = null;
        if (_m_wMaxRewardGrid != null)
        {
            _m_wMaxRewardGrid.discard();
        }

        if (_m_wMinHaveRewardGrid != null)
        {
            _m_wMinHaveRewardGrid.discard();
        }

        if (_m_wLongPressMaxRewardGrid != null)
        {
            _m_wLongPressMaxRewardGrid.discard();
        }

        if (_m_wLongPressMinHaveRewardGrid != null)
        {
            _m_wLongPressMinHaveRewardGrid.discard();
        }

        if (_m_wCurrencyIcon != null)
        {
            _m_wCurrencyIcon.discard();
        }

        _m_wLongPressMaxRewardGrid = null;
        _m_wLongPressMinHaveRewardGrid = null;

        _m_wCurrencyIcon = null;
        _m_wMaxRewardGrid = null;
        _m_wMinHaveRewardGrid = null;

        // The refresh message is registered once in _onWndInitDone and removed only here, not on
        // hide. It therefore stays active while the panel is hidden.
        WinMsg.UnregisterMsg(WinMsgType.EQUITABLE_INFO_REFRESH, _onRefreshEquitableInfo);
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.chanllegeImage)
        {
            _m_wtImage = new WCGGuiWndTexture(wnd.chanllegeImage);
        }

        if (null != wnd.maxRewardGridMono)
        {
            _m_wMaxRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.maxRewardGridMono);
        }

        if (null != wnd.minRewardGridMono)
        {
            _m_wMinHaveRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.minRewardGridMono);
        }

        if (wnd.btnPressMaxRewardGridMono != null)
        {
            _m_wLongPressMaxRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.btnPressMaxRewardGridMono);
        }

        if (wnd.btnPressMinRewardGridMono != null)
        {
            _m_wLongPressMinHaveRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.btnPressMinRewardGridMono);
        }

        _m_wCurrencyIcon = new WCGGuiWndSprite(wnd.currencyImage);

        ALUGUICommon.combineBtnClick(wnd.FightBtn, _onConfirmFightBtnClick);
        ALUGUICommon.combineBtnClick(wnd.goBackBtn, _onBackBtnClick);
        ALUGUICommon.combineBtnClick(wnd.quiteBtn, _onBackBtnClick);
        // Each reward button gets both a press handler and a long-press handler. A long press
        // toggles the detail grid, and when the press callback reports false the grid is hidden
        // again.
        ALUGUICommon.combineBtnPress(wnd.btnPreseMaxReward, _btnPressMaxRewardButton);
        ALUGUICommon.combineBtnPress(wnd.btnPreseMinReward, _btnPressMinRewardButton);
        ALUGUICommon.combineBtnLongPress(wnd.btnPreseMaxReward, _onLongPressMaxRewardButton);
        ALUGUICommon.combineBtnLongPress(wnd.btnPreseMinReward, _onLongPressMinRewardButton);
        // Separate click buttons reuse the same toggle handlers, so one tap shows the grid and the
        // next tap hides it.
        ALUGUICommon.combineBtnClick(wnd.btnClickMaxReward, _onLongPressMaxRewardButton);
        ALUGUICommon.combineBtnClick(wnd.btnClickMinReward, _onLongPressMinRewardButton);

        WinMsg.RegisterMsg(WinMsgType.EQUITABLE_INFO_REFRESH, _onRefreshEquitableInfo);
        // Saves the label's layout colour so _chgChanllengeCostShow can restore it after turning
        // the cost red.
        _m_cRefColor = wnd.chanllegeText.color;
    }

    /// <summary>
    /// _objs[0] is cast with as, so a payload that is not an info is ignored. The panel refreshes
    /// only if it already holds an arena of the same type. init is called without _show, so the
    /// panel's visibility stays as it was.
    /// </summary>
    private void _onRefreshEquitableInfo(params object[] _objs)
    {
        WCGEquitableArenaInfo info = _objs[0] as WCGEquitableArenaInfo;
        if (info == null
            || _m_dEquitableArenaInfo == null)
        {
            return;
        }

        if (info.EquitableArenaType == _m_dEquitableArenaInfo.EquitableArenaType)
        {
            init(info);
        }
    }

    private void _btnPressMaxRewardButton(bool _press, PointerEventData _pressInfo)
    {
        //非长按调用
        if (!_press && _m_wLongPressMaxRewardGrid != null && _m_wLongPressMaxRewardGrid.isShow)
        {
            _m_wLongPressMaxRewardGrid.hideWnd();
        }
    }

    private void _btnPressMinRewardButton(bool _press, PointerEventData _pressInfo)
    {
        //非长按调用
        if (!_press && _m_wLongPressMinHaveRewardGrid != null && _m_wLongPressMinHaveRewardGrid.isShow)
        {
            _m_wLongPressMinHaveRewardGrid.hideWnd();
        }
    }

    /// <summary>
    /// Toggles instead of only showing, so a second long press or click hides the grid again. If
    /// the grid is missing this does nothing.
    /// </summary>
    private void _onLongPressMaxRewardButton(GameObject _bo)
    {
        if (_m_wLongPressMaxRewardGrid == null)
        {
            return;
        }

        if (!_m_wLongPressMaxRewardGrid.isShow)
        {
            _m_wLongPressMaxRewardGrid.showWnd();
        }
        else
        {
            _m_wLongPressMaxRewardGrid.hideWnd();
        }
    }

    private void _onLongPressMinRewardButton(GameObject _bo)
    {
        if (_m_wLongPressMinHaveRewardGrid == null)
        {
            return;
        }

        if (!_m_wLongPressMinHaveRewardGrid.isShow)
        {
            _m_wLongPressMinHaveRewardGrid.showWnd();
        }
        else
        {
            _m_wLongPressMinHaveRewardGrid.hideWnd();
        }

    }
    
    private void _onLongPressMaxRewardButton()
    {
        if (_m_wLongPressMaxRewardGrid != null)
        {
            _m_wLongPressMaxRewardGrid.showWnd();
        }
    }

    private void _onLongPressMinRewardButton()
    {
        if (_m_wLongPressMinHaveRewardGrid != null)
        {
            _m_wLongPressMinHaveRewardGrid.showWnd();
        }
    }

    private void _onBackBtnClick(GameObject _go)
    {
        WCGGUIQueueMgr.instance.DoUIRollBackByEsc();
    }

    /// <summary>
    /// Proceeds when a free try remains, or when there are exactly zero free tries and the player
    /// holds PriceInfo.num of the currency whose id is PriceInfo.subId. In every other case,
    /// including a negative FreeTimes, the panel stays open and nothing is sent.
    /// </summary>
    private void _onConfirmFightBtnClick(GameObject _go)
    {
        if (_m_dEquitableArenaInfo == null
            || _m_dEquitableArenaInfo.PriceInfo == null)
        {
            return;
        }

        if (_m_dEquitableArenaInfo.FreeTimes > 0
            || (_m_dEquitableArenaInfo.FreeTimes == 0 && WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int) _m_dEquitableArenaInfo.PriceInfo.subId, _m_dEquitableArenaInfo.PriceInfo.num, true)))
        {
            //挑战扣钱在英雄数据中
            WCGSingleton<WCGEquitableArenaMgr>.instance.reqOpenEquitableArena(_m_dEquitableArenaInfo.EquitableArenaType);

            // Rolls the UI queue back after sending the request, which closes this panel the same
            // way the back button does.
            WCGGUIQueueMgr.instance.DoUIRollBackByEsc();
        }
    }

    /// <summary>
    /// Null info is ignored and leaves the previous arena on screen. _show defaults to false, so a
    /// refresh from a message redraws the panel in place without opening it.
    /// </summary>
    public void init(WCGEquitableArenaInfo _info, bool _show = false)
    {
        if (_info == null)
        {
            return;
        }

        _m_dEquitableArenaInfo = _info;

        if (_m_wtImage != null)
        {
            _m_wtImage.setTexture(_m_dEquitableArenaInfo.ImageIndex);
            _m_wtImage.showWnd();
        }

        //显示名字
        //显示描述
        ALUGUICommon.setLabelTxt(wnd.equitableArenaName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_dEquitableArenaInfo.Name));
        ALUGUICommon.setLabelTxt(wnd.equitableArenaDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_dEquitableArenaInfo.Desc));

        //显示最大奖励达成条件
        ALUGUICommon.setLabelTxt(wnd.textMaxRewardConditonText, _m_dEquitableArenaInfo.TargetWinNum);

        if (_m_wMaxRewardGrid != null)
        {
            // ToArray copies each reward list, so changes made later to the info's lists do not
            // reach the grid.
            _m_wMaxRewardGrid.setItemList(true, null, _m_dEquitableArenaInfo.MaxRewardList.ToArray());
        }

        if (_m_wMinHaveRewardGrid != null)
        {
            _m_wMinHaveRewardGrid.setItemList(true, null, _m_dEquitableArenaInfo.MinRewardList.ToArray());
        }

        if (_m_wLongPressMaxRewardGrid != null)
        {
            _m_wLongPressMaxRewardGrid.setItemList(true, null, _m_dEquitableArenaInfo.MaxRewardDetailList.ToArray());
        }

        if (_m_wLongPressMinHaveRewardGrid != null)
        {
            _m_wLongPressMinHaveRewardGrid.setItemList(true, null, _m_dEquitableArenaInfo.MinRewardDetailList.ToArray());
        }
        _chgChanllengeCostShow();
        // Starts or restarts the countdown for this arena. An info whose NextFreeuUseTime is -1
        // leaves any running task and isStopTime as they were.
        _changeCountDownTime();
        if (_show)
        {
            showWnd();
        }
    }

    /// <summary>
    /// A NextFreeuUseTime of -1 means no countdown. Otherwise the target is stored and a new frame
    /// task replaces any running one.
    /// </summary>
    private void _changeCountDownTime()
    {
        if (_m_dEquitableArenaInfo == null || _m_dEquitableArenaInfo.NextFreeuUseTime == -1)
        {
            return;
        }

        _refreshCountdownTime();
        _initUpdateTask();
    }

    /// <summary>
    /// The countdown objects are visible exactly while isStopTime is false.
    /// </summary>
    private void _setCountDownShow()
    {
        if (wnd == null || wnd.onCountDownShowList == null)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.onCountDownShowList, !isStopTime);
    }

    private void _refreshCountdownTime()
    {
        if (_m_dEquitableArenaInfo == null)
        {
            return;
        }

        // _update subtracts Time.realtimeSinceStartup from this value, so the code treats
        // NextFreeuUseTime as a point in seconds on that clock rather than as a duration.
        _m_lCountdownTime = (long)_m_dEquitableArenaInfo.NextFreeuUseTime;

        isStopTime = false;

        _setCountDownShow();
    }

        #region 秒级UpdateTask 
    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }

        _m_ftFrameTask = null;
    }

    /// <summary>
    /// Discarding first makes sure only one frame task drives _update, even when init runs several
    /// times.
    /// </summary>
    private void _initUpdateTask()
    {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    /// <summary>
    /// Called by the frame task. The remaining time is the target minus realtimeSinceStartup cut to
    /// whole seconds. For example, a target of 5000 at 1400.7 s gives 5000 - 1400 = 3600.
    /// </summary>
    private void _update()
    {
        if (isStopTime)
        {
            return;
        }

        curTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;
        // At zero or below the countdown ends once: the task is dropped, the countdown objects are
        // hidden, and the cost display is redrawn from the info's current state.
        if (curTime <= 0)
        {
            isStopTime = true;
            _discardUpdateTask();
            _setCountDownShow();
            _chgChanllengeCostShow();
            return;
        }

        // The label is rewritten only when the whole-second value changes, not on every frame.
        if (curTime != lastTime)
        {
            lastTime = curTime;
            _setCountdownTimeView(lastTime);
        }
    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds with two-digit padding. For 3725: 3725/3600 =
    /// 1, (3725%3600)/60 = 2 and 3725%60 = 5, giving 01:02:05. Hours above 99 widen the first
    /// field.
    /// </summary>
    private void _setCountdownTimeView(long _time)
    {
        if (null == wnd
            || _time <= 0)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.CountDownText,
            string.Format("{0:D2}:{1:D2}:{2:D2}",
                _time/3600,
                (_time%3600)/60,
                _time%60));
    }
    #endregion

    private void _chgChanllengeCostShow()
    {
        if (_m_dEquitableArenaInfo == null
            || wnd == null)
        {
            return;
        }

        // getPriceAndEnoughState returns the price to display and writes _m_bIsEnough by ref. The
        // label shows nothing while free tries remain, otherwise the price's num.
        LANRARIAShopGoodsPriceInfo cost = _m_dEquitableArenaInfo.getPriceAndEnoughState(ref _m_bIsEnough);

        //显示挑战次数花销
        ALUGUICommon.setLabelTxt(wnd.chanllegeText, _m_dEquitableArenaInfo.FreeTimes > 0 ? string.Empty : cost.num.ToString());

        //变色
        if (_m_dEquitableArenaInfo.FreeTimes <= 0)
        {
            // The label turns red when the player lacks cost.num of currency cost.subId and
            // otherwise uses the saved layout colour. The colour is left unchanged while free
            // tries remain.
            ALUGUICommon.setUIObjColor(wnd.chanllegeText,
                WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int) cost.subId,
                    cost.num, false)
                    ? _m_cRefColor
                    : Color.red);
        }

        //显示消耗货币图片
        if (_m_wCurrencyIcon != null)
        {
            _m_wCurrencyIcon.setTexture(cost.resIcon);
            _m_wCurrencyIcon.showWnd();
        }

        // The free group shows when FreeTimes is above 0 and the paid group only when it equals 0,
        // so a negative count hides both groups.
        if (wnd.freeChanllengeListShowList != null)
        {
            for (int i = 0; i < wnd.freeChanllengeListShowList.Count; i++)
            {
                ALUGUICommon.setGameObjEnable(wnd.freeChanllengeListShowList[i],
                    (_m_dEquitableArenaInfo.FreeTimes > 0));
            }
        }

        if (wnd.notFreeChanllengeListShowList != null)
        {
            for (int i = 0; i < wnd.notFreeChanllengeListShowList.Count; i++)
            {
                ALUGUICommon.setGameObjEnable(wnd.notFreeChanllengeListShowList[i],
                    _m_dEquitableArenaInfo.FreeTimes == 0);
            }
        }
    }

    /// <summary>
    /// The arena currently shown. The fight button, the refresh-message filter and the countdown
    /// all read it.
    /// </summary>
    private WCGEquitableArenaInfo _m_dEquitableArenaInfo = null;

    private WCGGGUIWndCommonItemGrid _m_wMaxRewardGrid = null;

    private WCGGGUIWndCommonItemGrid _m_wMinHaveRewardGrid = null;

    private WCGGGUIWndCommonItemGrid _m_wLongPressMaxRewardGrid = null;

    private WCGGGUIWndCommonItemGrid _m_wLongPressMinHaveRewardGrid = null;

    private WCGGuiWndSprite _m_wCurrencyIcon = null;

    /// <summary>
    /// Written by getPriceAndEnoughState on each cost redraw.
    /// </summary>
    private bool _m_bIsEnough = false;

    private Color _m_cRefColor;

    private WCGGuiWndTexture _m_wtImage = null;

    #region 倒计时

    /// <summary>
    /// Starts true, so _update does nothing until _refreshCountdownTime starts the countdown.
    /// </summary>
    private bool isStopTime = true;

    private long curTime;

    /// <summary>
    /// The last whole-second value drawn. _update compares curTime with it to skip label writes
    /// that would change nothing.
    /// </summary>
    private long lastTime;

    /// <summary>
    /// The countdown target, copied from NextFreeuUseTime.
    /// </summary>
    private long _m_lCountdownTime;

    private WCGMonoTaskFrameCall _m_ftFrameTask;
    #endregion
}
