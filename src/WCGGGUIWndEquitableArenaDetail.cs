using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Detail of the equitable arena under way: wins against the target (as text and as a bar of one
/// step per win), a mark per allowed loss, the rewards gained and the next win's reward. While the
/// run is open the player continues it (a new match); once it is over the reward box is taken. An
/// arena with no run under way closes the panel.
/// </summary>
public class WCGGGUIWndEquitableArenaDetail : _ATWCGGGUIWndEquitableArenaShow<WCGGGUIMonoEquitableArenaDetail>
{
    /// <summary>
    /// One allowed loss of the run, marked once it is lost.
    /// </summary>
    private class WCGGGUIWndEquitableArenaFailItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoEquitableArenaFailItem>
    {
        public WCGGGUIWndEquitableArenaFailItem(WCGGGUIMonoEquitableArenaFailItem _wnd) : base(_wnd) { }

        protected override void _onShowWnd() { }
        protected override void _onHideWnd() { }
        protected override void _onReset() { }
        protected override void _onDiscard() { }
        protected override void _onWndInitDone() { }

        public void setFail(bool _isFail)
        {
            if (null == wnd)
            {
                return;
            }
            ALUGUICommon.setGameObjEnable(wnd.failShowList, _isFail);
            ALUGUICommon.setGameObjEnable(wnd.notFailShowList, !_isFail);
        }
    }

    private class WCGGGUIWndEquitableArenaFailGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoEquitableArenaFailItem, WCGGGUIMonoEquitableArenaFailGrid, WCGGGUIWndEquitableArenaFailItem>
    {
        public WCGGGUIWndEquitableArenaFailGrid(WCGGGUIMonoEquitableArenaFailGrid _containerMono) : base(_containerMono) { }

        protected override WCGGGUIWndEquitableArenaFailItem _createItemWnd(WCGGGUIMonoEquitableArenaFailItem _itemMono)
        {
            return new WCGGGUIWndEquitableArenaFailItem(_itemMono);
        }

        protected override void _onShowWnd() { }
        protected override void _onHideWnd() { }
        protected override void _onReset() { clearAll(); }
        protected override void _onDiscard() { }
        protected override void _onWndInitDone() { }

        public void setFail(int _loseNum, int _maxLoseNum)
        {
            clearAll();
            WCGGGUIWndEquitableArenaFailItem item = null;
            for (int i = 0; i < _maxLoseNum; ++i)
            {
                item = addItemWnd();
                if (item == null)
                {
                    return;
                }
                item.setFail(i < _loseNum);
            }
        }
    }

    private WCGGGUIWndEquitableArenaFailGrid _m_wFailGrid;

    public WCGGGUIWndEquitableArenaDetail(WCGGGUIMonoEquitableArenaDetail _wnd) : base(_wnd)
    {
    }

    protected override void _onReset()
    {
        base._onReset();
        if (_m_wFailGrid != null) _m_wFailGrid.resetWnd();
    }

    protected override void _onDiscard()
    {
        WinMsg.UnregisterMsg(WinMsgType.EQUITABLE_INFO_REFRESH, _onRefreshEquitableInfo);
        base._onDiscard();
        if (_m_wFailGrid != null) _m_wFailGrid.discard();
        _m_wFailGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        _initArenaParts(wnd.chanllegeImage, wnd.nextWinRewardGridMono, wnd.alreadyHaveRewardGridMono, wnd.CountDownText, wnd.onCountDownShowList, null);
        if (wnd.equitableArenaFailGridMono != null) _m_wFailGrid = new WCGGGUIWndEquitableArenaFailGrid(wnd.equitableArenaFailGridMono);

        ALUGUICommon.combineBtnClick(wnd.contineFightBtn, _onClickContinueFightBtn);
        ALUGUICommon.combineBtnClick(wnd.getRewardBtn, _onClickGetRewardBtn);
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickCloseBtn);

        // Kept while hidden too, so the panel opens on the arena's latest state.
        WinMsg.RegisterMsg(WinMsgType.EQUITABLE_INFO_REFRESH, _onRefreshEquitableInfo);
    }

    /// <summary>
    /// Shows the run of the arena; an arena that is not under way (or none) closes the panel.
    /// </summary>
    public void init(WCGEquitableArenaInfo _info)
    {
        _m_iInfo = _info;
        if (null == wnd || null == _info || !_info.IsStart)
        {
            hideWnd();
            return;
        }

        showWnd();

        // The bar's whole length is one step per target win; its filled part one step per win.
        if (wnd.WinNumSliderRect != null)
        {
            wnd.WinNumSliderRect.sizeDelta = new Vector2(wnd.singleLatticeLenght * _info.TargetWinNum, wnd.WinNumSliderRect.sizeDelta.y);
        }
        if (wnd.WinNumSliderRealRect != null)
        {
            wnd.WinNumSliderRealRect.sizeDelta = new Vector2(wnd.singleLatticeLenght * _info.CurWinNum, wnd.WinNumSliderRealRect.sizeDelta.y);
        }

        if (_m_wFailGrid != null)
        {
            _m_wFailGrid.setFail(_info.CurLoseNum, _info.TargetLoseNum);
        }

        if (_m_wNextWinRewardGrid != null)
        {
            if (_info.NextReward != null && !_info.IsChanllengeCompelete)
            {
                _m_wNextWinRewardGrid.setItemList(true, null, _info.NextReward.ToArray());
            }
            else
            {
                _m_wNextWinRewardGrid.hideWnd();
            }
        }

        ALUGUICommon.setGameObjEnable(wnd.chanllengeCompeleteShowList, _info.IsChanllengeCompelete);
        ALUGUICommon.setGameObjEnable(wnd.chanllengeNotCompeleteShowList, !_info.IsChanllengeCompelete);

        _showArena(wnd.equitableArenaName, wnd.equitableArenaDesc, wnd.winNumText, wnd.winNumScaleText);
    }

    /// <summary>
    /// The continue button is shrunk to nothing while a match is being looked for.
    /// </summary>
    public void setContineBtnScale(float _scale)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd.contineFightBtn, _scale);
    }

    private void _onRefreshEquitableInfo(params object[] _objs)
    {
        WCGEquitableArenaInfo info = _objs[0] as WCGEquitableArenaInfo;
        if (info == null || _m_iInfo == null || !isShow)
        {
            return;
        }
        if (info.EquitableArenaType == _m_iInfo.EquitableArenaType)
        {
            init(info);
        }
    }

    private void _onClickContinueFightBtn(GameObject _go)
    {
        if (null == _m_iInfo)
        {
            return;
        }
        WCGSingleton<WCGEquitableArenaMgr>.instance.reqChanllenge(_m_iInfo.EquitableArenaType);
    }

    private void _onClickGetRewardBtn(GameObject _go)
    {
        if (null == _m_iInfo)
        {
            return;
        }
        WCGSingleton<WCGEquitableArenaMgr>.instance.reqGetReward(_m_iInfo.EquitableArenaType);
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        hideWnd();
    }
}
