/*
 * Sub-window that shows the grade a player ended the season with. Init binds close to hideWnd and
 * builds a grade-icon child. showGradesSettlement puts lastGrades into both the title text and the
 * icon. Hide callbacks added with regDelegateOnWndHide run once and are then cleared.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndQualifyingGradeSettlement : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoQualifyingGradeSettlement>
{
    private WCGGGUIWndGradeIcon _m_wGradeIcon;
    private System.Action _m_dOnWndHide;

    public WCGGGUIWndQualifyingGradeSettlement(WCGGGUIMonoQualifyingGradeSettlement _wnd) : base (_wnd)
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

    /// <summary>
    /// Reset also fires and clears pending hide callbacks, so a listener waiting for this window to
    /// close still runs if the window is reset instead of hidden.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_dOnWndHide != null)
        {
            _m_dOnWndHide();
            _m_dOnWndHide = null;
        }
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        _m_dOnWndHide = null;
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.discard();
        }
        _m_wGradeIcon = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        if (wnd.monoGradeIcon != null)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }
    }

    /// <summary>
    /// A null result leaves the title and icon unchanged; this method only fills the window and
    /// does not show it.
    /// </summary>
    public void showGradesSettlement(WCGSeasonResult _seasonResult)
    {
        if (_seasonResult == null)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtTitle, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*season_settlement_grade_title", _seasonResult.lastGrades));
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.setGrades(_seasonResult.lastGrades, 0, 0);
        }
    }

    /// <summary>
    /// Null actions are skipped; the rest are combined into one multicast delegate that runs in
    /// registration order.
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
