/*
 * Keeps one shared instance that listens for four guild member messages while shown and redraws
 * its grid from the guild manager's member list on each of them. Showing first draws the list
 * already held and then asks the server for the member list, so cached members appear at once and
 * any later member message redraws them.
 */
using GarvaFen;

/// <summary>
/// Member tab of the guild screen: the member list, asked for again at each showing and redrawn
/// when members join, leave, or change post, online or play state.
/// </summary>
public class WCGGGUIWndGuildMember : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildMember>
{
    /// <summary>
    /// Created eagerly; the getter's null check only rebuilds it if this field is ever cleared.
    /// </summary>
    private static WCGGGUIWndGuildMember _g_instance = new WCGGGUIWndGuildMember();

    private WCGGGUIWndGuildMemberGrid _m_wMemberGrid;

    protected WCGGGUIWndGuildMember() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndGuildMember instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuildMember();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGuildMember.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGuildMember.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // These registrations pair one for one with the unregistrations in _onHideWnd, so adding a
        // message type needs an entry in both places.
        WinMsg.RegisterMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE, _onMemberChg);
        WinMsg.RegisterMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, _onMemberChg);
        WinMsg.RegisterMsg(WinMsgType.ON_MEMBER_ONLINE_STATE_CHANGE, _onMemberChg);
        WinMsg.RegisterMsg(WinMsgType.ON_MEMBER_USER_STATE_CHANGE, _onMemberChg);

        if (_m_wMemberGrid != null)
        {
            _m_wMemberGrid.showWnd();
        }
        // Drawing before the request below shows cached data without waiting for the server.
        _refreshMemberList();

        WCGSingleton<WCGGuildMgr>.instance.reqGuildMemberList();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_MEMBER_LIST_CHANGE, _onMemberChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_GUILD_MEMBER, _onMemberChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_MEMBER_ONLINE_STATE_CHANGE, _onMemberChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_MEMBER_USER_STATE_CHANGE, _onMemberChg);
    }

    protected override void _onReset()
    {
        if (_m_wMemberGrid != null)
        {
            _m_wMemberGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wMemberGrid != null)
        {
            _m_wMemberGrid.discard();
        }
        _m_wMemberGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoMemGrid != null)
        {
            _m_wMemberGrid = new WCGGGUIWndGuildMemberGrid(wnd.monoMemGrid);
        }
    }

    private void _refreshMemberList()
    {
        // With no grid or no guild the grid is left as it was rather than cleared.
        if (_m_wMemberGrid == null || !WCGSingleton<WCGGuildMgr>.instance.HasGuild())
        {
            return;
        }
        _m_wMemberGrid.setMemberList(WCGSingleton<WCGGuildMgr>.instance.guild.memberList);
    }

    /// <summary>
    /// The message arguments are ignored, and every change redraws the whole list.
    /// </summary>
    private void _onMemberChg(params object[] _objs)
    {
        _refreshMemberList();
    }
}
