/*
 * Sub-window for the ranking rewards of a finished season. Init binds close to hideWnd and makes
 * an item-grid child from the reward grid view. showWnd(result) shows the window through the base
 * showWnd with a callback that writes the ranking reward name and fills the grid from
 * rankingItemList. Hide callbacks registered through regDelegateOnWndHide fire on the next hide
 * and are then cleared.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndQualifyingRankingReward : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoQualifyingRankingReward>
{
    private WCGGGUIWndCommonItemGrid _m_wItemGrid;
    private System.Action _m_dOnWndHide;
    private WCGSeasonResult _m_srSeasonResult;

    public WCGGGUIWndQualifyingRankingReward(WCGGGUIMonoQualifyingRankingReward _wnd) : base (_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
        if (_m_dOnWndHide != null)
        {
            _m_dOnWndHide();
            _m_dOnWndHide = null;
        }
    }

    protected override void _onReset()
    {
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.resetWnd();
        }
    }

    /// <summary>
    /// Clears callbacks and the stored result before discarding the grid, so a discarded window
    /// holds no listeners and no result.
    /// </summary>
    protected override void _onDiscard()
    {
        _m_dOnWndHide = null;
        _m_srSeasonResult = null;
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        if (wnd.monoRewardGrid != null)
        {
            _m_wItemGrid = new WCGGGUIWndCommonItemGrid(wnd.monoRewardGrid);
        }
    }

    /// <summary>
    /// The result is stored before the null check, so a null result erases the previous one and the
    /// window stays unshown.
    /// </summary>
    public void showWnd(WCGSeasonResult _seasonResult)
    {
        _m_srSeasonResult = _seasonResult;
        if (_m_srSeasonResult == null)
        {
            return;
        }
        // The grid is shown before its items are set; rankingItemList must be non-null for ToArray
        // to work.
        showWnd(()=>
        {
            ALUGUICommon.setLabelTxt(wnd.txtRewardName, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*season_ranking_reward_name", _seasonResult.rankingRewardName));
            if (null != _m_wItemGrid)
            {
                _m_wItemGrid.showWnd();
                _m_wItemGrid.setItemList(true, null, _seasonResult.rankingItemList.ToArray());
            }
        });
    }

    /// <summary>
    /// Null actions are dropped; the others join a multicast delegate that runs in registration
    /// order.
    /// </summary>
    public void regDelegateOnWndHide(System.Action _action)
    {
        if (_action == null)
            return;
        if (_m_dOnWndHide == null)
        {
            _m_dOnWndHide = _action;
            return;
        }
        _m_dOnWndHide += _action;
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        hideWnd();
    }
    
}
