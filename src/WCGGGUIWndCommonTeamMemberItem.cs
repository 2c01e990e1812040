/// <summary>
/// Shows one team member's camp label, name and icon, looked up by uid in the team member manager.
/// The icon texture wrapper is built at init, has its loaded texture dropped on reset, and is
/// discarded with the item.
/// </summary>
public class WCGGGUIWndCommonTeamMemberItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonTeamMemberItem>
{
    private WCGGuiWndTexture _m_wTeamMemberIcon;

    public WCGGGUIWndCommonTeamMemberItem(WCGGGUIMonoCommonTeamMemberItem _wnd) : base(_wnd)
    {
    }

    protected override void _onDiscard()
    {
        if(null != _m_wTeamMemberIcon)
        {
            _m_wTeamMemberIcon.discard();
        }
        _m_wTeamMemberIcon = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        // Reset drops only the shown texture; the wrapper itself is kept for the next refresh.
        if (null != _m_wTeamMemberIcon)
            _m_wTeamMemberIcon.discardShowTexture();
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        _m_wTeamMemberIcon = new WCGGuiWndTexture(wnd.icon);
    }

    /// <summary>
    /// Does nothing if init never created the wrapper; a null icon hides the wrapper instead of
    /// clearing it.
    /// </summary>
    private void _setTeamMemberIcon(WCGGTextureIndex _icon)
    {
        if(_m_wTeamMemberIcon != null)
        {
            if(_icon != null)
            {
                _m_wTeamMemberIcon.setTexture(_icon);
                _m_wTeamMemberIcon.showWnd();
            }
            else
            {
                _m_wTeamMemberIcon.hideWnd();
            }
        }
    }
    
    public void refreshTeamMemberInfo(long _uid)
    {
        if (null == wnd)
            return;

        // 根据uid查找到对应的slot，用于查找对应阵营
        WCGCustomBattleSlotInfo slotInfo = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getSlotInfoByAllUID(_uid);
        // An unknown uid returns early, so the labels and icon keep whatever the last refresh
        // showed.
        if (null == slotInfo)
            return;

        // The camp id is appended to the translated title, so CampId 2 yields the title text
        // followed by 2.
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtTeamName, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*teamtitle") + slotInfo.CampId);
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName, slotInfo.TeamMemberInfo.Name);
        // A missing icon hides the previous icon through _setTeamMemberIcon.
        if(slotInfo.TeamMemberInfo.PlayerIcon != null)
        {
            _setTeamMemberIcon(slotInfo.TeamMemberInfo.PlayerIcon);
        }
        else
        {
            _setTeamMemberIcon(null);
        }
    }
}
