/*
 * Drives one row of the guild application list. Once the row's view is bound, it wraps the
 * optional player-icon and grade-icon sub-views and wires the reject and agree buttons.
 * setMemberInfo later fills the row from a WCGGuildApplyInfo. Show, reset and discard are
 * forwarded to whichever sub-views exist, and button clicks answer the stored application through
 * WCGGuildMgr.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndGuildApplyItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoGuildApplyItem>
{
    WCGGGUIWndPlayerIcon _m_wPlayerIconWnd = null;
    WCGGGUIWndGradeIcon _m_wGradeIconWnd = null;
    WCGGuildApplyInfo _m_gaiApplyInfo = null;
    
    
    public WCGGGUIWndGuildApplyItem(WCGGGUIMonoGuildApplyItem _wnd)
        : base(_wnd)
    {

    }
    
    protected override void _onShowWnd()
    {
        if (_m_wPlayerIconWnd != null)
        {
            _m_wPlayerIconWnd.showWnd();
        }

        if (_m_wGradeIconWnd != null)
        {
            _m_wGradeIconWnd.showWnd();
        }

    }
    
    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        if (_m_wPlayerIconWnd != null)
        {
            _m_wPlayerIconWnd.resetWnd();
        }

        if (_m_wGradeIconWnd != null)
        {
            _m_wGradeIconWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wPlayerIconWnd != null)
        {
            _m_wPlayerIconWnd.discard();
        }
        _m_wPlayerIconWnd = null;

        if (_m_wGradeIconWnd != null)
        {
            _m_wGradeIconWnd.discard();
        }
        _m_wGradeIconWnd = null;
    }
    
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Each sub-view is created only when its view part exists, so every later use null-checks
        // it.
        if (wnd.monoPlayerIcon != null)
        {
            _m_wPlayerIconWnd = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
        }

        if (wnd.monoGradeIcon != null)
        {
            _m_wGradeIconWnd = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }
        ALUGUICommon.combineBtnClick(wnd.btnReject, _onClickRejectButton);
        ALUGUICommon.combineBtnClick(wnd.btnAgres, _onClickAgreeButton);

    }
    
    public void setMemberInfo(WCGGuildApplyInfo _appInfo)
    {
        // The field is assigned before the null check, so passing null clears the previous
        // application and makes both buttons do nothing.
        _m_gaiApplyInfo = _appInfo;
        if (_appInfo == null)
        {
            return;
        }

        if (_m_wPlayerIconWnd != null)
        {
            // The uid goes in as a format argument to a translation key rather than being shown as
            // is.
            _m_wPlayerIconWnd.setPlayerInfo(_appInfo.icon, _appInfo.name, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _appInfo.uId), _appInfo.iconBgk);
        }

        if (_m_wGradeIconWnd != null)
        {
            _m_wGradeIconWnd.setGrades(_appInfo.gradeId, _appInfo.starHoner, _appInfo.legeondScore);
        }

        ALUGUICommon.setLabelTxt(wnd.txtPlayerLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _appInfo.playerLevel));
    }

    private void _onClickRejectButton(GameObject _go)
    {
        if (_m_gaiApplyInfo == null)
        {
            return;
        }

        // Reject and agree send the same request with the stored sId and differ only in the
        // boolean.
        WCGSingleton<WCGGuildMgr>.instance.reqDealGuildApply(_m_gaiApplyInfo.sId, false);
    }

    private void _onClickAgreeButton(GameObject _go)
    {
        if (_m_gaiApplyInfo == null)
        {
            return;
        }

        WCGSingleton<WCGGuildMgr>.instance.reqDealGuildApply(_m_gaiApplyInfo.sId, true);
    }
}
