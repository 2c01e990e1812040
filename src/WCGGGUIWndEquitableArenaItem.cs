/*
 * Stores the info given to setInfo and draws every part from it. The cost part is also redrawn on
 * its own through _showCost, which the shared arena parts call back when a free try returns. The
 * currency icon and the max reward grid exist only when their monos are set, so each use checks
 * for null. Reset releases the icon's texture and resets the grid, and discard drops both.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// One arena of the equitable arena list: its picture, name and description, rewards, win count
/// and the cost of a try (or the free tries left, with the countdown to the next one). An arena not
/// under way offers the fight button, which asks for confirmation; one under way offers its
/// detail.
/// </summary>
public class WCGGGUIWndEquitableArenaItem : _ATWCGGGUIWndEquitableArenaShow<WCGGGUIMonoEquitableArenaItem>
{
    private WCGGuiWndSprite _m_wCurrencyIcon;
    private WCGGGUIWndCommonItemGrid _m_wMaxRewardGrid;
    private Color _m_cRefColor;

    public WCGGGUIWndEquitableArenaItem(WCGGGUIMonoEquitableArenaItem _wnd) : base(_wnd)
    {
    }

    /// <summary>
    /// The list reads this to match refresh messages to this row by arena type; it is null until
    /// setInfo runs.
    /// </summary>
    public WCGEquitableArenaInfo info { get { return _m_iInfo; } }

    protected override void _onReset()
    {
        base._onReset();
        if (_m_wCurrencyIcon != null) _m_wCurrencyIcon.discardTexture();
        if (_m_wMaxRewardGrid != null) _m_wMaxRewardGrid.resetWnd();
    }

    protected override void _onDiscard()
    {
        base._onDiscard();
        if (_m_wCurrencyIcon != null) _m_wCurrencyIcon.discard();
        _m_wCurrencyIcon = null;
        if (_m_wMaxRewardGrid != null) _m_wMaxRewardGrid.discard();
        _m_wMaxRewardGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // A free try that comes back redraws the cost.
        _initArenaParts(wnd.chanllegeImage, wnd.nextWinRewardGridMono, wnd.alreadyHaveRewardGridMono, wnd.CountDownText, wnd.onCountDownShowList, _showCost);
        if (wnd.currencyImage != null) _m_wCurrencyIcon = new WCGGuiWndSprite(wnd.currencyImage);
        if (wnd.maxRewardGridMono != null) _m_wMaxRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.maxRewardGridMono);

        // The label's own colour is kept for an affordable cost.
        if (wnd.chanllegeText != null) _m_cRefColor = wnd.chanllegeText.color;

        ALUGUICommon.combineBtnClick(wnd.fightBtn, _onClickFightBtn);
        ALUGUICommon.combineBtnClick(wnd.detailBtn, _onClickDetailBtn);
    }

    public void setInfo(WCGEquitableArenaInfo _info)
    {
        // The info is stored even when there is no view, so the buttons and _showCost still act on
        // it.
        _m_iInfo = _info;
        if (null == wnd || null == _info)
        {
            return;
        }

        if (_m_wMaxRewardGrid != null)
        {
            _m_wMaxRewardGrid.setItemList(true, null, _info.MaxRewardList.ToArray());
        }
        if (_m_wNextWinRewardGrid != null && _info.NextReward != null)
        {
            _m_wNextWinRewardGrid.setItemList(true, null, _info.NextReward.ToArray());
        }

        // The fill is wins over target, e.g. 3 of 5 gives 0.6. A target of 0 or less gives an
        // empty bar instead of a division by zero.
        ALUGUICommon.setSliderScale(wnd.winNumSlider, _info.TargetWinNum > 0 ? (float)_info.CurWinNum / _info.TargetWinNum : 0f);

        // Exactly one of the two buttons shows, depending on whether the run is under way.
        ALUGUICommon.setGameObjEnable(wnd.fightBtn, !_info.IsStart);
        ALUGUICommon.setGameObjEnable(wnd.detailBtn, _info.IsStart);

        _showCost();
        _showArena(wnd.equitableArenaName, wnd.equitableArenaDesc, wnd.winNumText, wnd.winNumScaleText);
    }

    private void _showCost()
    {
        if (null == wnd || null == _m_iInfo)
        {
            return;
        }

        bool isEnough = false;
        // isEnough comes back through the ref argument and picks the label colour below.
        LANRARIAShopGoodsPriceInfo cost = _m_iInfo.getPriceAndEnoughState(ref isEnough);
        bool isFree = _m_iInfo.FreeTimes > 0;

        ALUGUICommon.setGameObjEnable(wnd.freeChanllengeListShowList, isFree);
        ALUGUICommon.setGameObjEnable(wnd.notFreeChanllengeListShowList, _m_iInfo.FreeTimes == 0);

        // With no price, the free and paid lists are still switched, but the label and the icon
        // keep what they last showed.
        if (cost == null)
        {
            return;
        }
        // A free try shows an empty label and leaves its colour alone. A paid one shows the
        // amount, red when the player is short, e.g. a cost of 50 that cannot be paid reads 50 in
        // red.
        ALUGUICommon.setLabelTxt(wnd.chanllegeText, isFree ? string.Empty : cost.num.ToString());
        if (!isFree)
        {
            ALUGUICommon.setUIObjColor(wnd.chanllegeText, isEnough ? _m_cRefColor : Color.red);
        }
        if (_m_wCurrencyIcon != null)
        {
            _m_wCurrencyIcon.setTexture(cost.resIcon);
            _m_wCurrencyIcon.showWnd();
        }
    }

    private void _onClickFightBtn(GameObject _go)
    {
        if (null == _m_iInfo)
        {
            return;
        }
        WCGGGUIWndEquitableArena.instance.beginChanllengeConfirm(_m_iInfo);
    }

    private void _onClickDetailBtn(GameObject _go)
    {
        if (null == _m_iInfo)
        {
            return;
        }
        WCGGGUIWndEquitableArena.instance.enterEquitableArenaDetail(_m_iInfo);
    }
}
