/*
 * Sub-window that shows the grades a player is reset to when a new season starts. On init it
 * builds a grade-icon child from the view and binds the close button. showSeasonReset fills the
 * title with the last season id and sets the icon to the reset grades. Closing quits the whole
 * qualifying-season-settlement addition scene, not just this window.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndNewSeaonGradeReset : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNewSeaonGradeReset>
{
    private WCGGGUIWndGradeIcon _m_wGradeIcon;

    public WCGGGUIWndNewSeaonGradeReset(WCGGGUIMonoNewSeaonGradeReset _wnd) : base (_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.resetWnd();
        }
    }

    /// <summary>
    /// Because _onReset skips a null child, dropping the reference here makes a later reset leave
    /// the discarded icon alone.
    /// </summary>
    protected override void _onDiscard()
    {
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
        if (wnd.monoGradeIcon != null)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }

    public void showSeasonReset(WCGSeasonResult _result)
    {
        if (_result == null)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtTitle, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*season_reset_grade_title", _result.lastSeasonId));
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.setGrades(_result.resetGrades, 0, 0);
        }
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQualifyingSeasonSettlement>.instance.quitScene();
    }
    
}
