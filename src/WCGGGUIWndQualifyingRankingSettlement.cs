/*
 * Sub-window that shows a player's final season ranking. It writes lastRanking into the translated
 * season-name title and into the ranking label. Close hides the window, and one-shot callbacks
 * registered through regDelegateOnWndHide run on that hide and are then cleared. Unlike the grade
 * settlement, reset leaves pending callbacks in place.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndQualifyingRankingSettlement : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoQualifyingRankingSettlement>
{
    private System.Action _m_dOnWndHide;

    public WCGGGUIWndQualifyingRankingSettlement(WCGGGUIMonoQualifyingRankingSettlement _wnd) : base (_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// Invokes and then clears the callbacks, so a second hide does not run them again.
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
    }

    protected override void _onDiscard()
    {
        _m_dOnWndHide = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }

    public void showRankingSettlement(WCGSeasonResult _seasonResult)
    {
        if (_seasonResult == null)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtSeasonName, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*season_settlement_ranking_title", _seasonResult.lastRanking));
        ALUGUICommon.setLabelTxt(wnd.txtRanking, _seasonResult.lastRanking);
    }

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
