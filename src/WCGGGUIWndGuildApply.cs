/*
 * Shows the guild's pending join requests in a grid and keeps them current while the window is
 * open. Showing registers for the apply-list-change message, fills the grid from the guild
 * manager's cached list, and then asks the server for a new list. Each change message refills the
 * grid from the cache. Hiding unregisters the message, so a hidden window ignores later changes.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// The guild master's review of join requests, asked for again at each showing; each row accepts
/// or rejects one player.
/// </summary>
public class WCGGGUIWndGuildApply : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildApply>
{
    /// <summary>
    /// Created eagerly; the getter below builds a new instance only if this field has been set to
    /// null.
    /// </summary>
    private static WCGGGUIWndGuildApply _g_instance = new WCGGGUIWndGuildApply();

    private WCGGGUIWndGuildApplyGrid _m_wApplyGrid;

    protected WCGGGUIWndGuildApply() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndGuildApply instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuildApply();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGuildApply.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGuildApply.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_GUILD_APPLY_LIST_CHANGE, _onGuildApplyListChg);

        if (_m_wApplyGrid != null)
        {
            _m_wApplyGrid.showWnd();
        }
        // Shows whatever list is cached now, before the request below is sent.
        _refreshApplyList();

        WCGSingleton<WCGGuildMgr>.instance.reqGuildApplyList();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_GUILD_APPLY_LIST_CHANGE, _onGuildApplyListChg);
    }

    protected override void _onReset()
    {
        if (_m_wApplyGrid != null)
        {
            _m_wApplyGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wApplyGrid != null)
        {
            _m_wApplyGrid.discard();
        }
        _m_wApplyGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoApplyGrid != null)
        {
            _m_wApplyGrid = new WCGGGUIWndGuildApplyGrid(wnd.monoApplyGrid);
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);
    }

    private void _refreshApplyList()
    {
        // Without a guild there is no apply list to read, so the grid keeps the rows it already
        // had.
        if (_m_wApplyGrid == null || !WCGSingleton<WCGGuildMgr>.instance.HasGuild())
        {
            return;
        }
        _m_wApplyGrid.setApplyList(WCGSingleton<WCGGuildMgr>.instance.guild.applyList);
    }

    private void _onGuildApplyListChg(params object[] _objs)
    {
        _refreshApplyList();
    }

    private void _onClickCloseButton(GameObject _go)
    {
        // Closing rolls the UI queue back the way the Esc key does, instead of hiding this window
        // directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
