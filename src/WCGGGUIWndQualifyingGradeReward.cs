/*
 * Sub-window that lists the grade rewards of a finished season. Init binds close to hideWnd and
 * builds an item-grid child. showWnd(result) shows the window with a callback that fills the
 * reward name and the grid. Callbacks registered through regDelegateOnWndHide run on the next hide
 * and are then cleared.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndQualifyingGradeReward : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoQualifyingGradeReward>
{
    private WCGGGUIWndCommonItemGrid _m_wItemGrid;
    private System.Action _m_dOnWndHide;
    private WCGSeasonResult _m_srSeasonResult;

    public WCGGGUIWndQualifyingGradeReward(WCGGGUIMonoQualifyingGradeReward _wnd) : base (_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// Runs every registered callback and then clears them, so each registration fires on a single
    /// hide only.
    /// </summary>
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
    /// A null result is still stored, which clears any earlier one, and the window is not shown.
    /// </summary>
    public void showWnd(WCGSeasonResult _seasonResult)
    {
        _m_srSeasonResult = _seasonResult;
        if (_m_srSeasonResult == null)
        {
            return;
        }
        // The callback reads the parameter, not the field; gradesItemList must be non-null for
        // ToArray to work.
        showWnd(()=>
        {
            ALUGUICommon.setLabelTxt(wnd.txtRewardName, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*season_grades_reward_name", _seasonResult.gradesRewardName));
            if (null != _m_wItemGrid)
            {
                _m_wItemGrid.showWnd();
                _m_wItemGrid.setItemList(true, null, _seasonResult.gradesItemList.ToArray());
            }
        });
    }

    /// <summary>
    /// Null actions are ignored; the others are combined so several listeners run in the order they
    /// registered.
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
