using UnityEngine;
using GarvaFen;

/// <summary>
/// One guild of the join and search lists: its name, id, level, members, join condition and
/// manifesto, with the button its join limit allows: join for open guilds, apply for guilds that
/// review requests (or the applied mark once a request is out), none for guilds that refuse.
/// </summary>
public class WCGGGUIWndGuildItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGuildItem>
{
    private WCGCommonGuildInfo _m_giGuild;
    private WCGGuiWndTexture _m_wIconWnd;
    private WCGGuiWndSprite _m_wNationalIconWnd;

    public WCGGGUIWndGuildItem(WCGGGUIMonoGuildItem _wnd) : base(_wnd)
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
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discardTexture();
        }
        if (_m_wNationalIconWnd != null)
        {
            _m_wNationalIconWnd.discardTexture();
        }
        _m_giGuild = null;
    }

    protected override void _onDiscard()
    {
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;

        if (_m_wNationalIconWnd != null)
        {
            _m_wNationalIconWnd.discard();
        }
        _m_wNationalIconWnd = null;

        _m_giGuild = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.icon != null)
        {
            _m_wIconWnd = new WCGGuiWndTexture(wnd.icon);
        }
        if (wnd.nationalIcon != null)
        {
            _m_wNationalIconWnd = new WCGGuiWndSprite(wnd.nationalIcon);
        }

        // Both buttons send the join request; the server admits an open guild at once and files a
        // request for a guild that reviews.
        ALUGUICommon.combineBtnClick(wnd.btnJoin, _onClickJoinButton);
        ALUGUICommon.combineBtnClick(wnd.btnApp, _onClickJoinButton);
    }

    public void setGuild(WCGCommonGuildInfo _guild)
    {
        _m_giGuild = _guild;
        if (null == wnd || null == _guild)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtName, _guild.name);
        ALUGUICommon.setLabelTxt(wnd.txtGuildId, _guild.Id);
        ALUGUICommon.setLabelTxt(wnd.txtGuildLv, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _guild.level));
        ALUGUICommon.setLabelTxt(wnd.txtMemCount, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_member_count", _guild.memberCount, _guild.maxCount));
        ALUGUICommon.setLabelTxt(wnd.txtCondition, _guild.joinGradeDesc);
        ALUGUICommon.setLabelTxt(wnd.txtManifesto, _guild.manifesto);

        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.setTexture(_guild.icon);
        }
        if (_m_wNationalIconWnd != null)
        {
            _m_wNationalIconWnd.setTexture(_guild.nationalIcon);
        }

        refreshApplyState();
    }

    /// <summary>
    /// Shows the button the guild's join limit allows, or the applied mark.
    /// </summary>
    public void refreshApplyState()
    {
        if (null == wnd || null == _m_giGuild)
        {
            return;
        }

        bool isApplied = WCGSingleton<WCGGuildMgr>.instance.isAlreadyApplyGuild(_m_giGuild.Id);
        ALUGUICommon.setGameObjEnable(wnd.btnJoin, _m_giGuild.reviewType == EWCGGuildJoinLimit.NONE);
        ALUGUICommon.setGameObjEnable(wnd.btnApp, _m_giGuild.reviewType == EWCGGuildJoinLimit.REVIEW && !isApplied);
        ALUGUICommon.setGameObjEnable(wnd.goAppDone, _m_giGuild.reviewType == EWCGGuildJoinLimit.REVIEW && isApplied);
    }

    private void _onClickJoinButton(GameObject _go)
    {
        if (null == _m_giGuild)
        {
            return;
        }

        WCGSingleton<WCGGuildMgr>.instance.reqJoinGuild(_m_giGuild.Id);
    }
}
