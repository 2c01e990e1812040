/*
 * Drives the add-friend window. It owns two sub-grids built from the window's prefab parts, one
 * for friend applications and one for recommendations, and keeps them in step with the friend
 * manager. Showing the window registers four message handlers and hiding it removes the same four,
 * so list changes arrive only while it is visible. Every update path ends by recomputing the
 * empty-list tip from both manager lists. The apply button checks the typed name or ID in a fixed
 * order before handing it to the friend manager's search-and-apply request.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndAddFriend : _AWCGGGUIBasicWnd<WCGGGUIMonoAddFriend> 
{
    /// <summary>
    /// Created eagerly; the instance getter only rebuilds it if this field has been cleared.
    /// </summary>
    private static WCGGGUIWndAddFriend _g_instance = new WCGGGUIWndAddFriend();
    private WCGGGUIWndFriendAppGrid _m_wAppSubWnd;
    private WCGGGUIWndFriendRecommandGrid _m_wRecommandSubWnd;

    protected WCGGGUIWndAddFriend() : base(EALUIWndLayer.NORMAL)
    {}

    public static WCGGGUIWndAddFriend instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndAddFriend();
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoAddFriend.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoAddFriend.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // Each registration here is paired with an unregistration in _onHideWnd using the same
        // handler, so the two sets must be edited together or a hidden window keeps receiving list
        // changes.
        WinMsg.RegisterMsg(WinMsgType.ON_ADD_APP, _onAddApp);
        WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_APP, _onRemoveApp);
        WinMsg.RegisterMsg(WinMsgType.ON_ADD_RECOMMAND, _onAddRecommand);
        WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_RECOMMAND, _onRemoveRecommand);

        // Clears any text left from a previous visit so each showing starts with an empty search
        // box.
        if(wnd.inputCommond != null)
        {
            wnd.inputCommond.text = string.Empty;
        }

        refreshWindow();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_ADD_APP, _onAddApp);
        WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_APP, _onRemoveApp);
        WinMsg.UnregisterMsg(WinMsgType.ON_ADD_RECOMMAND, _onAddRecommand);
        WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_RECOMMAND, _onRemoveRecommand);
    }

    protected override void _onReset()
    {
        if(_m_wAppSubWnd != null)
        {
            _m_wAppSubWnd.resetWnd();
        }

        if(_m_wRecommandSubWnd != null)
        {
            _m_wRecommandSubWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wAppSubWnd != null)
        {
            _m_wAppSubWnd.discard();
        }
        _m_wAppSubWnd = null;

        if(_m_wRecommandSubWnd != null)
        {
            _m_wRecommandSubWnd.discard();
        }
        _m_wRecommandSubWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoApp != null)
        {
            // Sub-grids are created only when the prefab provides their part, which is why every
            // later use checks them for null.
            _m_wAppSubWnd = new WCGGGUIWndFriendAppGrid(wnd.monoApp);
        }

        if(wnd.monoRecommand != null)
        {
            _m_wRecommandSubWnd = new WCGGGUIWndFriendRecommandGrid(wnd.monoRecommand);
        }

        ALUGUICommon.combineBtnClick(wnd.btnApp, _onClickAppButton);
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);
        ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickQuitButton);
    }

    public void refreshWindow()
    {
        if (_m_wAppSubWnd != null)
        {
            _m_wAppSubWnd.refreshWindow();
        }

        if(_m_wRecommandSubWnd != null)
        {
            _m_wRecommandSubWnd.refreshWindow();
        }

        // The tip is shown only when both the application list and the recommendation list are
        // empty; for example, 0 applications and 2 recommendations keep it hidden.
        ALUGUICommon.setGameObjEnable(wnd.goNoItemTip, 
            WCGSingleton<WCGFriendMgr>.instance.appList.Count == 0 && WCGSingleton<WCGFriendMgr>.instance.recommandList.Count == 0);
    }

    private void _onAddApp(params object[] _objs)
    {
        if (_m_wAppSubWnd != null)
        {
            // The payload is read with `as`, so an argument of another type reaches the grid as
            // null rather than throwing here.
            _m_wAppSubWnd.onAddNewApp(_objs[0] as LANRARIAFriendApp);
        }

        ALUGUICommon.setGameObjEnable(wnd.goNoItemTip,
            WCGSingleton<WCGFriendMgr>.instance.appList.Count == 0 && WCGSingleton<WCGFriendMgr>.instance.recommandList.Count == 0);
    }

    private void _onRemoveApp(params object[] _objs)
    {
        if (_m_wAppSubWnd != null)
        {
            _m_wAppSubWnd.onRemoveApp(_objs[0] as LANRARIAFriendApp);
        }

        ALUGUICommon.setGameObjEnable(wnd.goNoItemTip,
            WCGSingleton<WCGFriendMgr>.instance.appList.Count == 0 && WCGSingleton<WCGFriendMgr>.instance.recommandList.Count == 0);
    }

    private void _onAddRecommand(params object[] _objs)
    {
        if (_m_wRecommandSubWnd != null)
        {
            _m_wRecommandSubWnd.onAddRecommand(_objs[0] as LANRARIARecommand);
        }

        ALUGUICommon.setGameObjEnable(wnd.goNoItemTip,
            WCGSingleton<WCGFriendMgr>.instance.appList.Count == 0 && WCGSingleton<WCGFriendMgr>.instance.recommandList.Count == 0);
    }

    private void _onRemoveRecommand(params object[] _objs)
    {
        if (_m_wRecommandSubWnd != null)
        {
            _m_wRecommandSubWnd.onRemoveRecommand(_objs[0] as LANRARIARecommand);
        }

        ALUGUICommon.setGameObjEnable(wnd.goNoItemTip,
            WCGSingleton<WCGFriendMgr>.instance.appList.Count == 0 && WCGSingleton<WCGFriendMgr>.instance.recommandList.Count == 0);
    }

    void _onClickAppButton(GameObject _go)
    {
        // Checks run in order and stop at the first failure, each showing a localized tip: empty
        // input, friend limit reached, then already a friend by the typed text; only when all
        // three pass is the request sent.
        if(string.IsNullOrEmpty(wnd.inputCommond.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*enter_name_or_id"));
            return;
        }

        if(WCGSingleton<WCGFriendMgr>.instance.isFriendCountReachMax())
            {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*friend_count_reach_max"));
            return;
        }

        if(WCGSingleton<WCGFriendMgr>.instance.isMyFriend(wnd.inputCommond.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*already_friend"));
            return;
        }

        WCGSingleton<WCGFriendMgr>.instance.reqSearchAndApplyForFriend(wnd.inputCommond.text);
    }

    void _onClickCloseButton(GameObject _go)
    {
        // Close and quit share this behaviour, stepping the UI queue back as the Esc key would.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    void _onClickQuitButton(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
