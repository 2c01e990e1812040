using UnityEngine;
using GarvaFen;

/// <summary>
/// One member of the guild's member list: icon, grade, post, and online state in the colour of the
/// state (the offline colour when offline); the player's own row is marked. Tapping the row opens
/// the member's details.
/// </summary>
public class WCGGGUIWndGuildMemberItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoGuildMemberItem>
{
    private WCGGGUIWndPlayerIcon _m_wPlayerIconWnd;
    private WCGGGUIWndGradeIcon _m_wGradeIconWnd;
    private WCGGuildMemberInfo _m_miMemberInfo;

    public WCGGGUIWndGuildMemberItem(WCGGGUIMonoGuildMemberItem _wnd) : base(_wnd)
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
        _m_miMemberInfo = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoPlayerIcon != null)
        {
            _m_wPlayerIconWnd = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
        }
        if (wnd.monoGradeIcon != null)
        {
            _m_wGradeIconWnd = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }

        // The handler reads the member bound at click time, so a reused row acts on its current one.
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    public void setMemberInfo(WCGGuildMemberInfo _memberInfo)
    {
        _m_miMemberInfo = _memberInfo;
        if (null == wnd || null == _memberInfo)
        {
            return;
        }

        if (_m_wPlayerIconWnd != null)
        {
            _m_wPlayerIconWnd.setPlayerInfo(_memberInfo.icon, _memberInfo.name, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _memberInfo.uId), _memberInfo.iconBgk);
            _m_wPlayerIconWnd.setPlayerLvl(_memberInfo.level);
        }
        if (_m_wGradeIconWnd != null)
        {
            _m_wGradeIconWnd.setGrades(_memberInfo.gradeId, _memberInfo.starHoner, _memberInfo.legeondScore);
        }

        ALUGUICommon.setLabelTxt(wnd.txtGuildPos, WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*GuildPost_{0}", _memberInfo.guildPost)));
        ALUGUICommon.setLabelTxt(wnd.txtUserState, _memberInfo.getStateMsg());

        if (wnd.txtUserState != null)
        {
            if (!_memberInfo.isOnline)
            {
                ALUGUICommon.setUIObjColor(wnd.txtUserState, wnd.offlineColor);
            }
            else
            {
                // A state without a configured colour keeps the label's colour.
                WCGPlayerStateColorCfg colorCfg = wnd.getPlayerStateColor(_memberInfo.userState);
                if (colorCfg != null)
                {
                    ALUGUICommon.setUIObjColor(wnd.txtUserState, colorCfg.color);
                }
            }
        }

        ALUGUICommon.setGameObjEnable(wnd.goSelfMark, WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_memberInfo.uId));
    }

    /// <summary>
    /// A player already looked up opens at once; otherwise the details are asked of the server,
    /// which opens them when they come.
    /// </summary>
    private void _onClickSelectButton(GameObject _go)
    {
        if (null == _m_miMemberInfo)
        {
            return;
        }

        OtherPlayerInfo info = WCGSingleton<WCGOtherPlayerMgr>.instance.getOtherPlayer(_m_miMemberInfo.uId);
        if (info != null)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGuildMemberDetailNode(info));
        }
        else
        {
            WCGSingleton<WCGOtherPlayerMgr>.instance.reqLookUpOtherPlayerInfo(_m_miMemberInfo.uId, EWCGPlayerDetailsType.GUILD_MEMBER);
        }
    }
}
