/*
 * Drives the custom battle room list window. On show it subscribes to server replies and to the
 * manager's auto refresh, resets to page 1 and the NONE match type, and asks the room manager for
 * that page. Paging, refresh, match-type and join buttons change the page or type and request
 * again. Each room list reply refills the grid, clamps the page, updates the page label and
 * arrows, and re-enables buttons that were disabled while a request was pending. Password prompts
 * are handed to the GUI queue manager as nodes, and showPasswordCheckWnd opens the owned password
 * sub-window for a given room.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndCustomBattleRoomList : _AWCGGGUIBasicWnd<WCGGGUIMonoCustomBattleRoomList>
{
    /// <summary>
    /// The three sub-windows are created in _onWndInitDone only when their view parts exist, so
    /// each use checks for null.
    /// </summary>
    private WCGGGUIWndCustomBattleRoomGrid _m_wRoomGrid;
    private WCGGGUIWndCustomBattleModeList _m_wMatchModeList;
    private WCGGGUIWndCustomBattleCheckRoomPassWrod _m_wCheckPsw;
    private EWCGCustomMatchType _m_eSelectType;
    /// <summary>
    /// One-based page sent to the server; the arrow handlers and the reply clamp keep it within the
    /// manager's page range.
    /// </summary>
    private int _m_iPage;

    protected WCGGGUIWndCustomBattleRoomList() : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndCustomBattleRoomList instance
    {
        get
        {
            if(null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCustomBattleRoomList();
            }
            return _g_instance;
        }
    }

    public WCGGGUIWndCustomBattleCheckRoomPassWrod pswCheckWnd
    {
        get
        {
            return _m_wCheckPsw;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCustomBattleRoomList.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCustomBattleRoomList.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        // Handlers are registered on show and removed in _onHideWnd, so replies reach this window
        // only while it is visible.
        WinMsg.RegisterMsg(WinMsgType.POP_PASS_WORD_CHECK_WND, _onPopPasswrodCheckWnd);
        WinMsg.RegisterMsg(WinMsgType.ON_RET_CUSTOM_BATTLE_ROOM_LIST, _onRetCustomBattleRoomList);
        WinMsg.RegisterMsg(WinMsgType.ON_RET_QUICK_JOIN_ROOM, _onRetQuickJoinRoom);


        // An event handler added twice runs twice, so each show must be followed by a hide before
        // the next show.
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.onAutoReqRefreshRoomList += _onAutoReqRefreshRoomList;
        
        // 房间grid显示
        if (_m_wRoomGrid != null)
            _m_wRoomGrid.showWnd();

        // Cooldown and search state in the room manager are cleared before the request below is
        // sent.
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.resetReqRoomListCD();
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.resetSearch();
        // 每次重新进入roomlist是，这个按钮要刷新第一页，模式也要变成默认
        _m_iPage = 1;
        // Setting NONE here also means a later setSelectMatchType(NONE) returns early without a
        // request.
        _m_eSelectType = EWCGCustomMatchType.NONE;
        _onSetBattleMatchType();

        // 请求server
        reReqRoomList();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.POP_PASS_WORD_CHECK_WND, _onPopPasswrodCheckWnd);
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_CUSTOM_BATTLE_ROOM_LIST, _onRetCustomBattleRoomList);
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_QUICK_JOIN_ROOM, _onRetQuickJoinRoom);
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.onAutoReqRefreshRoomList -= _onAutoReqRefreshRoomList;

        _m_iPage = 1;

        // The mode list and password popups are closed with the list, so neither stays open while
        // it is hidden.
        if (_m_wMatchModeList != null && _m_wMatchModeList.isShow)
            _m_wMatchModeList.hideWnd();

        if (_m_wCheckPsw != null && _m_wCheckPsw.isShow)
            _m_wCheckPsw.hideWnd();
    }

    protected override void _onReset()
    {
        if (_m_wRoomGrid != null)
            _m_wRoomGrid.resetWnd();

        if (_m_wMatchModeList != null)
            _m_wMatchModeList.resetWnd();

        if (_m_wCheckPsw != null)
            _m_wCheckPsw.resetWnd();
    }

    protected override void _onDiscard()
    {
        if (_m_wRoomGrid != null)
            _m_wRoomGrid.discard();
        _m_wRoomGrid = null;

        if (_m_wMatchModeList != null)
            _m_wMatchModeList.discard();
        _m_wMatchModeList = null;

        if (_m_wCheckPsw != null)
            _m_wCheckPsw.discard();
        _m_wCheckPsw = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        if(wnd.monoRoomGrid != null)
        {
            _m_wRoomGrid = new WCGGGUIWndCustomBattleRoomGrid(wnd.monoRoomGrid);
        }

        if (wnd.monoBattleModeList != null)
        {
            _m_wMatchModeList = new WCGGGUIWndCustomBattleModeList(wnd.monoBattleModeList);
        }

        if(wnd.monoCheckPsw != null)
        {
            _m_wCheckPsw = new WCGGGUIWndCustomBattleCheckRoomPassWrod(wnd.monoCheckPsw);
            // The password popup starts hidden and is shown only through showPasswordCheckWnd.
            _m_wCheckPsw.hideWnd();
        }

        // 订阅按钮事件
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnJoinRoomById, _onClickJoinRoomByIdButton);

        // 快速加入
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnFastJoin, _onClickFastJoinButton);

        // 刷新
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnRefresh, _onClickRefreshButton);

        // 上一页
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnLeft, _onClickLeftButton);

        //下一页
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnRight, _onClickRightButton);

        // 匹配模式
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnMatchMode, _onClickMactchTypeButton);

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnCreateRoom, _onClickCreateRoomButton);
    }

    // ************************  GUI request method  ************************
    public void reReqRoomList()
    {
        // Sends the current type and page; results arrive later through
        // ON_RET_CUSTOM_BATTLE_ROOM_LIST, which _onRetCustomBattleRoomList handles.
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.reqCustomRoomList(_m_eSelectType, _m_iPage);
    }

    public void setSelectMatchType(EWCGCustomMatchType _viewType)
    {
        // 如果跟之前点选的类型一样则返回
        if (_m_eSelectType == _viewType)
            return;

        _m_eSelectType = _viewType;

        // 切换到选择类型时，将第几页变成1，防止之前的页数比当前总页数大
        _m_iPage = 1;
        // The label is updated before the request, so it shows the new type while the reply is
        // pending.
        _onSetBattleMatchType();

        // 刷新
        reReqRoomList();
    }

    private void _onSetBattleMatchType()
    {
        // 这个模式有关
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtMatchType, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*battle_match_type_" + _m_eSelectType.ToString()));
    }
    
    // ************************  按钮回调  ************************
    private void _onClickJoinRoomByIdButton(GameObject _go)
    {
        if (wnd == null || wnd.inputField == null)
            return;

        if(string.IsNullOrEmpty(wnd.inputField.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*input_room_id"));
            return;
        }

        int iTargetRoomID = 0;
        // Text that WCGCommon.IsNum rejects shows a hint and sends nothing; the join request gets
        // the parsed id and an empty password string.
        if (!WCGCommon.IsNum(wnd.inputField.text, out iTargetRoomID))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*input_number"));
            return;
        }
     
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.reqJoinCustomRoom(iTargetRoomID, string.Empty, false);
    }

    private void _onClickFastJoinButton(GameObject _go)
    {
        // The button stays disabled until a quick-join reply or a room list reply re-enables it,
        // which blocks repeated requests meanwhile.
        GarvaFen.ALUGUICommon.setButtonEnable(wnd.btnFastJoin, false);
        // 发服务器
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.reqReqQuickJoinCustomRoom();
    }

    private void _onClickRefreshButton(GameObject _go)
    {
        // 每次刷新都需要重新请求服务器,另外可能需要倒计时
        if (WCGSingleton<WCGCustomBattleRoomMgr>.instance.canUseRefreshButtom())
        {
            // Starts the cooldown and disables the button; _onRetCustomBattleRoomList re-enables
            // it when the list arrives.
            WCGSingleton<WCGCustomBattleRoomMgr>.instance.setRefreshCD();
            GarvaFen.ALUGUICommon.setButtonEnable(wnd.btnRefresh, false);

            // 刷新请求server
            reReqRoomList();
        }
    }
    
    private void _onClickLeftButton(GameObject _go)
    {
        // 当前是第一页
        if (_m_iPage <= 1)
            return;

        // For example, page 3 becomes 2 and that page is requested, while page 1 stays put.
        _m_iPage -= 1;
        // 刷新服务器
        reReqRoomList();
    }
    
    private void _onClickRightButton(GameObject _go)
    {
        // 当前已经是最后一页了
        if (_m_iPage >= WCGSingleton<WCGCustomBattleRoomMgr>.instance.totalPage)
            return;

        _m_iPage += 1;
        reReqRoomList();
    }
    
    private void _onClickMactchTypeButton(GameObject _go)
    {
        // 显示匹配类型选择窗口
        if (_m_wMatchModeList != null)
        {
            _m_wMatchModeList.showWnd();
            // The current type is passed so the list can reflect the active selection.
            _m_wMatchModeList.showButtonList(_m_eSelectType);
        }
        
    }

    private void _onClickCreateRoomButton(GameObject _go)
    { 
        // Room creation opens the custom battle view-type selection through the GUI queue rather
        // than directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_SELECT, true));
    }

    // ************************  服务器回包  ************************
    private void _onRetCustomBattleRoomList(params object[] _objs)
    {
        // The reply is cast straight to a list; a null list is treated as empty by the checks further
        // down.
        List<WCGCustomBattleRoomInfo> roomList = (List<WCGCustomBattleRoomInfo>)_objs[0];
        // With a null list the grid is not refreshed and keeps its previous rows.
        if (roomList != null && _m_wRoomGrid != null)
        {
            _m_wRoomGrid.refreshWindow(roomList);
        }
        
        // 刷新按钮的可选性
        GarvaFen.ALUGUICommon.setButtonEnable(wnd.btnRefresh, true);
        // This enable is overridden below by the room count, so the final state depends on whether
        // any rooms came back.
        GarvaFen.ALUGUICommon.setButtonEnable(wnd.btnFastJoin, true);

        // The page is lowered to the manager's curPage if the server returned an earlier page:
        // requesting page 5 when curPage is 3 leaves 3.
        _m_iPage = Mathf.Min(_m_iPage, WCGSingleton<WCGCustomBattleRoomMgr>.instance.curPage);

        // 设置当前页数
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtPage, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*page", _m_iPage, WCGSingleton<WCGCustomBattleRoomMgr>.instance.totalPage));
        // 设置左右切换按钮的可见性
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnLeft, !(_m_iPage == 1));
        // The arrows hide at the ends; for example, with 3 pages the left arrow hides on page 1
        // and the right arrow on page 3.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnRight, !(_m_iPage == WCGSingleton<WCGCustomBattleRoomMgr>.instance.totalPage));

        // 没有搜到房间的提示按钮
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnNoSearchMark, roomList == null || roomList.Count == 0);

        // 没有房间的时候快速加入无效
        GarvaFen.ALUGUICommon.setButtonEnable(wnd.btnFastJoin, roomList != null && roomList.Count > 0);
    }
    private void _onRetQuickJoinRoom(params object[] _objs)
    {
        // Only re-enables the button; the reply's payload is not read here.
        GarvaFen.ALUGUICommon.setButtonEnable(wnd.btnFastJoin, true);
    }

    // ************************  自动刷新  ************************
    private void _onAutoReqRefreshRoomList()
    {
        // Auto refresh reuses the current type and page.
        reReqRoomList();
    }

    // ************************  自定义密码弹窗  ************************
    private void _onPopPasswrodCheckWnd(params object[] _objs)
    {
        // The as-cast turns a payload of another type into null, which is ignored.
        WCGCustomBattleRoomInfo roomInfo = _objs[0] as WCGCustomBattleRoomInfo;
        if (null == roomInfo)
            return;

        // The prompt is queued as a node instead of being shown directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCustomBattleRoomPswCheckNode(roomInfo));
    }

    public void showPasswordCheckWnd(WCGCustomBattleRoomInfo _roomInfo)
    {
        if (null == _roomInfo)
            return;

        if(_m_wCheckPsw != null)
        {
            // Shown first, then setRoomInfo fills it with the chosen room.
            _m_wCheckPsw.showWnd();
            _m_wCheckPsw.setRoomInfo(_roomInfo);
        }
    }

    public void hidePassWordCheckWnd()
    {
        if (_m_wCheckPsw != null)
            _m_wCheckPsw.hideWnd();
    }
    



    /// <summary>
    /// Created with the class, so instance normally returns this object rather than building a new
    /// one.
    /// </summary>
    private static WCGGGUIWndCustomBattleRoomList _g_instance = new WCGGGUIWndCustomBattleRoomList();
}
