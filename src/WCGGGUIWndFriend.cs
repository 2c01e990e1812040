/*
 * Shows the player's friend list, the number of pending friend applications, and a chat pane for
 * the selected friend, and sends text or voice chat to that friend. Each time the window shows, it
 * subscribes its handlers to friend and chat messages through WinMsg and rebuilds every sub-view.
 * On hide it unsubscribes, clears the selection and the chat list, and empties the input.
 * Sub-windows are built once in _onWndInitDone, and only for the prefab parts that exist, so every
 * later use null-checks them. An operation mode (NONE or EDIT) is pushed to the friend grid and
 * toggles the edit and complete buttons. Text and voice sends both pass through _doSendChat, which
 * checks the selection, the content and the send cooldown.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndFriend : _AWCGGGUIBasicWnd<WCGGGUIMonoFriend>
{
    /// <summary>
    /// The field is filled eagerly, and the getter creates a new window only if it has been set to
    /// null.
    /// </summary>
    private static WCGGGUIWndFriend _g_instance = new WCGGGUIWndFriend();
    public static WCGGGUIWndFriend instance
    {
        get 
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndFriend();
            }
            return _g_instance; 
        }
    }

    /// <summary>
    /// The constructor is protected, so other code reaches the window through instance; the base
    /// class places it on the NORMAL layer.
    /// </summary>
    protected WCGGGUIWndFriend():base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    WCGGGUIWndFriendGrid _m_wFriendGrid;                                    //好友窗口
    WCGGGUIWndCommonRedTip _m_wFriendAppRedTip;                               //好友申请红色提示
    WCGGGUIWndFriendChatGrid _m_wtChatGrid;                                 //好友聊天窗口

    WCGGGUIWndFriendPlatformInviteBtn _m_wPlatformInviteBtnWnd;             //平台邀请好友按钮窗口

    /// <summary>
    /// Pool of chat item views handed out by popWCGGGUIWndFriendChatItem and taken back by
    /// pushWCGGGUIWndFriendChatItem; it stays null when the prefab has no chat template.
    /// </summary>
    WCGFriendChatUICache _m_ucFriendChatCache;
    /// <summary>
    /// Set back to NONE at init, show and hide, and changed only through _setOpMode elsewhere.
    /// </summary>
    EWCGFriendGUIOpMode _m_wOpMode;

    WCGGGUIWndVoiceInput _m_wVoiceInputWnd;//语音录制窗口

    public WCGGGUIWndFriendGrid friendWnd
    {
        get { return _m_wFriendGrid; }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoFriend.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoFriend.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// Registers eleven handlers on every show, and _onHideWnd unregisters the same eleven; the two
    /// lists must change together, or a handler would keep firing while hidden or be registered
    /// twice.
    /// </summary>
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_ADD_FRIEND, _onAddFriend);
        WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_FRIEND, _onRemoveFriend);
        WinMsg.RegisterMsg(WinMsgType.ON_ADD_APP, _onAddFriendApp);
        WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_APP, _onRemoveFriendApp);
        WinMsg.RegisterMsg(WinMsgType.ON_SELECT_FRIEND, _onSelectFriendView);
        WinMsg.RegisterMsg(WinMsgType.ON_DIS_SELECT_FRIEND, _onDisSelectFriend);
        WinMsg.RegisterMsg(WinMsgType.ON_REQ_FRIEND_CHAT, _onReqFriendChat);
        WinMsg.RegisterMsg(WinMsgType.ON_FRIEND_CHAT_NOTIFY, _onFriendChatNotify);
        WinMsg.RegisterMsg(WinMsgType.ON_FRIEND_ONLINE_CHANGE, _onFriendOnlineChanged);
        WinMsg.RegisterMsg(WinMsgType.ON_USER_STATE_CHANGE, _onFriendPlayerStateChanged);
        WinMsg.RegisterMsg(WinMsgType.ON_FRIEND_INFO_CHANGE, _onFriendInfoChanged);

        _m_wOpMode = EWCGFriendGUIOpMode.NONE;

        // Clears the friend manager's chat send cooldown each time the window opens.
        WCGSingleton<WCGFriendMgr>.instance.resetSendChatCD();
        if(_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.showWnd();
        }

        // Runs after the mode reset, so onOpModeChg inside the refresh shows the edit button
        // rather than the complete button.
        _refreshWindow();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_ADD_FRIEND, _onAddFriend);
        WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_FRIEND, _onRemoveFriend);
        WinMsg.UnregisterMsg(WinMsgType.ON_ADD_APP, _onAddFriendApp);
        WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_APP, _onRemoveFriendApp);
        WinMsg.UnregisterMsg(WinMsgType.ON_SELECT_FRIEND, _onSelectFriendView);
        WinMsg.UnregisterMsg(WinMsgType.ON_DIS_SELECT_FRIEND, _onDisSelectFriend);
        WinMsg.UnregisterMsg(WinMsgType.ON_REQ_FRIEND_CHAT, _onReqFriendChat); 
        WinMsg.UnregisterMsg(WinMsgType.ON_FRIEND_CHAT_NOTIFY, _onFriendChatNotify); 
        WinMsg.UnregisterMsg(WinMsgType.ON_FRIEND_ONLINE_CHANGE, _onFriendOnlineChanged);
        WinMsg.UnregisterMsg(WinMsgType.ON_USER_STATE_CHANGE, _onFriendPlayerStateChanged);
        WinMsg.UnregisterMsg(WinMsgType.ON_FRIEND_INFO_CHANGE, _onFriendInfoChanged);

        _m_wOpMode = EWCGFriendGUIOpMode.NONE; 

        // The handlers are already unregistered, so the chat list and the input are reset directly
        // here rather than through _onDisSelectFriend.
        if (_m_wFriendGrid != null) {
            _m_wFriendGrid.disSelectFriend();
        }

        if (_m_wtChatGrid != null) { 
            _m_wtChatGrid.setChatList(null);
        }  

        // Restores the no-selection state of the input-check button, which matches the state
        // _refreshWindow sets when nothing is selected.
        ALUGUICommon.setGameObjEnable(wnd.btnInputCheck, true);
        if (wnd.inputText != null) {
            wnd.inputText.text = string.Empty;
        }

        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.hideWnd();
        }
    }

    /// <summary>
    /// Resets only the sub-windows that were created; the chat cache and the invite button are not
    /// touched here.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wFriendGrid != null)
        {
            _m_wFriendGrid.resetWnd();
        }

        if (_m_wtChatGrid != null)
        {
            _m_wtChatGrid.resetWnd();
        }

        if (_m_wFriendAppRedTip != null)
        {
            _m_wFriendAppRedTip.resetWnd();
        }

        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.resetWnd();
        }
    }

    /// <summary>
    /// Discards each sub-window and nulls its reference, so handlers that run afterwards fall into
    /// their null checks.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wFriendGrid != null)
        {
            _m_wFriendGrid.discard();
        }
        _m_wFriendGrid = null;

        if (_m_wtChatGrid != null)
        {
            _m_wtChatGrid.discard();
        }
        _m_wtChatGrid = null;

        if (_m_wFriendAppRedTip != null)
        {
            _m_wFriendAppRedTip.discard();
        }
        _m_wFriendAppRedTip = null;

        if (_m_ucFriendChatCache != null)
        {
            _m_ucFriendChatCache.discard();
        }
        _m_ucFriendChatCache = null;

        if (_m_wPlatformInviteBtnWnd != null) 
        {
            _m_wPlatformInviteBtnWnd.discard();
            _m_wPlatformInviteBtnWnd = null;
        }

        if(_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.discard();
        }
        _m_wVoiceInputWnd = null;
    }

    /// <summary>
    /// Wraps each mono part only if the prefab provides it, and leaves the field null otherwise. If
    /// wnd is null, no buttons are bound and the mode is not set.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd) {
            return;
        }

        if (wnd.monoFriend != null)
        {
            _m_wFriendGrid = new WCGGGUIWndFriendGrid(wnd.monoFriend);
        }

        if (wnd.monoChatGrid != null)
        {
            _m_wtChatGrid = new WCGGGUIWndFriendChatGrid(wnd.monoChatGrid);
        }

        if (wnd.monoFriendAppRedTip != null)
        {
            _m_wFriendAppRedTip = new WCGGGUIWndCommonRedTip(wnd.monoFriendAppRedTip);
        }

        if (wnd.monoTempleteChat != null)
        {
            _m_ucFriendChatCache = new WCGFriendChatUICache(wnd.transform, 0, 40);
            _m_ucFriendChatCache.init(wnd.monoTempleteChat);
        }

        if(wnd.monoVoiceInput != null)
        {
            // The voice input sub-window is given a FriendVoiceInput instance.
            _m_wVoiceInputWnd = new WCGGGUIWndVoiceInput(wnd.monoVoiceInput, new FriendVoiceInput());
        }

        ALUGUICommon.combineBtnClick(wnd.btnReturn, this._onClickReturn);
        ALUGUICommon.combineBtnClick(wnd.btnAddFriend, this._onClickAddFriendButton);
        ALUGUICommon.combineBtnClick(wnd.btnEditor, this._onClickEditButton);
        ALUGUICommon.combineBtnClick(wnd.btnComplete, this._onClickCompleteButton);
        ALUGUICommon.combineBtnClick(wnd.btnSend, this._onClickSendButton);
        ALUGUICommon.combineBtnClick(wnd.btnInputCheck, this._onClickInputTextTip);
        ALUGUICommon.combineBtnClick(wnd.btnRecall, this._onClickRecallButton);

        ALUGUICommon.setLabelTxt(wnd.txtChatObjName, string.Empty);

        if (wnd.inputText != null) {
            // The limit comes from general config and is passed again as the maximum in
            // _onInputValueChanged.
            wnd.inputText.characterLimit = WCGSingleton<WCGRefCoreMgr>.instance.general.max_friend_chat_content_length;
            wnd.inputText.onValueChanged.AddListener(_onInputValueChanged);
        }


        _m_wOpMode = EWCGFriendGUIOpMode.NONE;
    }

    /// <summary>
    /// Rebuilds the whole window, then sets the selection-dependent parts. With no friend selected,
    /// the input-check button and the no-selection mark are shown and the name label is empty; with
    /// friend "A" selected, both are hidden and the label reads A.
    /// </summary>
    void _refreshWindow()
    {
        _showFriendNum();
        _showFriendRedTip();
        _showFriendGrid();
        _showFriendChatGrid();

        bool isNoFriendSelectImgShow = true;
        if (_m_wFriendGrid != null && _m_wFriendGrid.selectedFriend != null) { 
            isNoFriendSelectImgShow = false;
        } 

        ALUGUICommon.setGameObjEnable(wnd.btnInputCheck, isNoFriendSelectImgShow);
        // selectedFriend.name is read only when the flag is false, which means the grid and its
        // selection are both non-null.
        ALUGUICommon.setLabelTxt(wnd.txtChatObjName, isNoFriendSelectImgShow ? string.Empty : _m_wFriendGrid.selectedFriend.name);
        ALUGUICommon.setGameObjEnable(wnd.goNoSelectFriendMark, isNoFriendSelectImgShow); 
        onOpModeChg();

        if (wnd.inputText != null) {
            wnd.inputText.text = string.Empty;
        }

        //平台邀请按钮
        _showPlatformInviteBtn(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.appLoginPlatFormType);
    }

    /// <summary>
    /// Public entry for recorded voice. It returns silently if the window is hidden or no friend is
    /// selected, whereas text sends show a tip; otherwise it sends the message's JSON string as a
    /// VOICE chat.
    /// </summary>
    public void sendAudioChat(WCGVoiceMsg _audio)
    {
        if (_audio == null)
            return; 

        if (wnd == null || !isShow || _m_wFriendGrid == null || _m_wFriendGrid.selectedFriend == null)
            return;

        _doSendChat(_audio.genVoiceJsonString(), EWCGChatMsgType.VOICE);
    }

    /// <summary>
    /// Keeps one invite button for the current login platform. The first call loads it, the same
    /// platform reshows it, and a different platform discards it and loads the button for the new
    /// one.
    /// </summary>
    void _showPlatformInviteBtn(EWCGAppLoginPlatformType _platformType)
    {
        if (_m_wPlatformInviteBtnWnd == null) {
            _loadPlatformInviteBtnWndPrefab(_platformType);
        } else {

            if (_m_wPlatformInviteBtnWnd.platformType != _platformType) { 
                _m_wPlatformInviteBtnWnd.discard(); 
                _loadPlatformInviteBtnWndPrefab(_platformType); 
            } else { 
                _m_wPlatformInviteBtnWnd.showWnd();
            }
        }
    }

    /// <summary>
    /// Loads the button asynchronously and creates nothing if wnd or the platform's asset path info
    /// is missing. The click handler is attached and the button shown only once loading completes.
    /// </summary>
    void _loadPlatformInviteBtnWndPrefab(EWCGAppLoginPlatformType _platformType)
    { 
        if (wnd == null) 
            return;  
        WCGCommonAssetPathInfo pathInfo = wnd.getPlatformInviteBtnAssetPathInfo(_platformType);
        if (pathInfo == null)
            return;

        _m_wPlatformInviteBtnWnd = new WCGGGUIWndFriendPlatformInviteBtn(pathInfo, wnd.parentPlatformFriendInvite,_platformType);
        _m_wPlatformInviteBtnWnd.load(() => 
        {
            // The callback reads the field when it runs, not the object created just above.
            _m_wPlatformInviteBtnWnd.onClickPlatformInviteButton += _onClickPlatformInviteButton;
            _m_wPlatformInviteBtnWnd.showWnd();
        });
    }

    /// <summary>
    /// Returns null when no cache exists, so callers must handle a missing item.
    /// </summary>
    public WCGGGUIWndFriendChatItem popWCGGGUIWndFriendChatItem()
    {
        if (_m_ucFriendChatCache != null)
        {
            return _m_ucFriendChatCache.popItem();
        }

        return null;

    }
    /// <summary>
    /// Null items are ignored; without a cache the item is not pooled and an error is logged.
    /// </summary>
    public void pushWCGGGUIWndFriendChatItem(WCGGGUIWndFriendChatItem _chatItem)
    {
        if (_chatItem == null)
        {
            return;
        }

        if (_m_ucFriendChatCache != null)
        {
            _m_ucFriendChatCache.pushBackCacheItem(_chatItem);
        }
        else
        {
            Debug.LogError("_m_ucFriendChatCache == null");
        }
    }

    /// <summary>
    /// Fills the translated progress text with the current friend count and the configured maximum,
    /// for example 12 and 50.
    /// </summary>
    void _showFriendNum()
    {
        ALUGUICommon.setLabelTxt(wnd.txtFriendCount, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*friend_count_progress",
            WCGSingleton<WCGFriendMgr>.instance.friendList.Count, WCGSingleton<WCGRefCoreMgr>.instance.general.max_friend_count));
    }

    void _showFriendRedTip()
    {
        if (_m_wFriendAppRedTip != null)
        {
            // The red tip number is the count of pending friend applications.
            _m_wFriendAppRedTip.showRedTipNum(WCGSingleton<WCGFriendMgr>.instance.appList.Count);
        }
    }

    void _showFriendGrid()
    {
        if (_m_wFriendGrid != null)
        {
            _m_wFriendGrid.showWnd();
            _m_wFriendGrid.refreshWindow();
        }
        // The edit button is enabled only while at least one friend exists.
        ALUGUICommon.setButtonEnable(wnd.btnEditor, WCGSingleton<WCGFriendMgr>.instance.friendList.Count > 0); 
    }

    /// <summary>
    /// Removes one grid item by uid, then re-evaluates the edit button against the updated friend
    /// count.
    /// </summary>
    void _removeFriend(long _uId)
    {
        if (_m_wFriendGrid != null)
        {
            _m_wFriendGrid.onRemoveItem(_uId);
        }
        ALUGUICommon.setButtonEnable(wnd.btnEditor, WCGSingleton<WCGFriendMgr>.instance.friendList.Count > 0);
    }

    void _showFriendChatGrid()
    {
        if (_m_wtChatGrid != null)
        {
            _m_wtChatGrid.showWnd(); 
        }
    }

    /// <summary>
    /// Edit shows only in NONE and complete only in EDIT, so in any other mode both are hidden.
    /// </summary>
    void onOpModeChg()
    {
        ALUGUICommon.setGameObjEnable(wnd.btnEditor, _m_wOpMode == EWCGFriendGUIOpMode.NONE);
        ALUGUICommon.setGameObjEnable(wnd.btnComplete, _m_wOpMode == EWCGFriendGUIOpMode.EDIT);
    }

    void _onAddFriend(params object[] objs)
    {
        _showFriendNum();
        _showFriendGrid();
    }

    /// <summary>
    /// objs[0] must be a boxed long uid, or the cast throws. A removed friend who is selected is
    /// deselected first. When the last friend goes while in EDIT, the mode returns to NONE: the
    /// edit button shows again but stays disabled, because the count is 0.
    /// </summary>
    void _onRemoveFriend(params object[] objs)
    {
        long _uId = (long)objs[0];

        if (_m_wFriendGrid != null && _m_wFriendGrid.selectedFriend != null && _m_wFriendGrid.selectedFriend.uId == _uId)
        {
            _m_wFriendGrid.disSelectFriend();
        }

        _showFriendNum();
        _removeFriend(_uId);

        if (WCGSingleton<WCGFriendMgr>.instance.friendList.Count == 0 && _m_wOpMode == EWCGFriendGUIOpMode.EDIT)
        {
            _setOpMode(EWCGFriendGUIOpMode.NONE);
        }
    }

    void _onAddFriendApp(params object[] objs)
    {
        _showFriendRedTip();
    }

    void _onRemoveFriendApp(params object[] objs)
    {
        _showFriendRedTip();
    }

    void _onClickReturn(GameObject _go)
    {
        _setOpMode(EWCGFriendGUIOpMode.NONE);
        // Leaves edit mode before the GUI queue rolls back the window.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc(); 
    }

    void _onClickAddFriendButton(GameObject _go)
    {
        _setOpMode(EWCGFriendGUIOpMode.NONE);
        // Opens the add-friend screen by queueing a node in the GUI queue rather than showing a
        // window directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueAddFriendNode());
    }

    //设置操作模式
    void _setOpMode(EWCGFriendGUIOpMode _opMode)
    {
        // An unchanged mode returns early, so the grid is not told again and the buttons are not
        // reset.
        if (_m_wOpMode == _opMode)
        {
            return;
        }

        _m_wOpMode = _opMode;
        if (_m_wFriendGrid != null)
        {
            _m_wFriendGrid.setFriendOpMode(_m_wOpMode);
        }
        onOpModeChg(); 
    }

    void _onClickEditButton(GameObject _go)
    {
        _setOpMode(EWCGFriendGUIOpMode.EDIT);
    }

    void _onClickCompleteButton(GameObject _go)
    {
        _setOpMode(EWCGFriendGUIOpMode.NONE);
    }

    void _onInputValueChanged(string _str)
    {
        if (wnd == null || wnd.inputText == null) {
            return;
        } 

        if (!WCGSingleton<WCGCharacterDetermineMgr>.instance.isSuitableLength(_str,-1, wnd.inputText.characterLimit, true)) {
            return;
        } 

    }

    /// <summary>
    /// The input is cleared only when _doSendChat issued the request, so rejected text stays in the
    /// box for another try.
    /// </summary>
    void _onClickSendButton(GameObject _go)
    {
        if (wnd == null || wnd.inputText == null || _m_wFriendGrid == null || _m_wFriendGrid.selectedFriend == null)
        {
            return;
        }

        if (_doSendChat(wnd.inputText.text, EWCGChatMsgType.TEXT))
        {
            wnd.inputText.text = string.Empty;
        }

    }

    /// <summary>
    /// Checks run in this order: leave edit mode, require a selected friend, require non-empty
    /// content, require the cooldown to have passed. The cooldown starts before the request is
    /// sent, and true means only that the request was issued. For example, a second send inside the
    /// cooldown shows the send_chat_cd tip and returns false.
    /// </summary>
    bool _doSendChat(string _chatContent, EWCGChatMsgType _msgType)
    {
        _setOpMode(EWCGFriendGUIOpMode.NONE);

        if (_m_wFriendGrid == null || _m_wFriendGrid.selectedFriend == null)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*need_select_a_friend"));
            return false;
        }

        if (string.IsNullOrEmpty(_chatContent))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_can_not_be_null"));
            return false;
        }

        if (!WCGSingleton<WCGFriendMgr>.instance.canSendChat())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*send_chat_cd"));
            return false;
        }
        WCGSingleton<WCGFriendMgr>.instance.setSendCD();

        WCGSingleton<WCGFriendMgr>.instance.reqSendFriendChat(_m_wFriendGrid.selectedFriend.uId, _chatContent, _msgType);

        return true;
    }

    /// <summary>
    /// The input-check button is shown only while no friend is selected, so this click normally
    /// ends in the select-a-friend tip. It goes through the static instance rather than this.
    /// </summary>
    void _onClickInputTextTip(GameObject _go)
    {
        _setOpMode(EWCGFriendGUIOpMode.NONE);

        if (instance == null || instance.friendWnd == null)
        {
            return;
        }

        if (instance.friendWnd.selectedFriend == null)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*need_select_a_friend"));
            return;
        }
    }

    void _onClickRecallButton(GameObject _go)
    {
    }

    void _onClickPlatformInviteButton(EWCGAppLoginPlatformType _platformType)
    {

    }

    /// <summary>
    /// _objs[0] must be friend info, or the call is ignored. A chat list already requested is shown
    /// at once; otherwise the friend manager is asked to load it and nothing is shown here.
    /// </summary>
    void _onSelectFriendView(params object[] _objs)
    {
        if (wnd == null || _m_wtChatGrid == null)
        {
            return;
        }

        LANRARIAFriendInfo _info = _objs[0] as LANRARIAFriendInfo;
        if (_info == null)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.goNoSelectFriendMark, false);
        ALUGUICommon.setGameObjEnable(wnd.btnInputCheck, false);
        ALUGUICommon.setLabelTxt(wnd.txtChatObjName, _info.name);

        if (_info.isAlreadyReqChat)
        {
            _m_wtChatGrid.setChatList(_info);
        }
        else
        {
            WCGSingleton<WCGFriendMgr>.instance.reqLoadFriendChatList(_info.uId);
        }
    }

    /// <summary>
    /// Restores the no-selection state: the input-check button and mark are shown, the name is
    /// blank and the chat list is cleared.
    /// </summary>
    void _onDisSelectFriend(params object[] _objs)
    {
        if (wnd == null || _m_wtChatGrid == null)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.btnInputCheck, true);
        ALUGUICommon.setLabelTxt(wnd.txtChatObjName, string.Empty);
        ALUGUICommon.setGameObjEnable(wnd.goNoSelectFriendMark, true);

        _m_wtChatGrid.setChatList(null);

    }

    void _onReqFriendChat(params object[] _objs)
    {
        if (_m_wtChatGrid == null)
        {
            return;
        }

        LANRARIAFriendInfo _info = _objs[0] as LANRARIAFriendInfo;
        // A reply for a friend other than the selected one is ignored; a null info clears the chat list as on deselect.
        if (_info != null && (_m_wFriendGrid == null || _m_wFriendGrid.selectedFriend == null || _m_wFriendGrid.selectedFriend.uId != _info.uId))
        {
            return;
        }
        _m_wtChatGrid.setChatList(_info);
    }

    /// <summary>
    /// The friend grid is updated for every incoming message, but the chat list is refreshed only
    /// when the message's friend is the one selected.
    /// </summary>
    void _onFriendChatNotify(params object[] _objs)
    {
        if (wnd == null || _m_wFriendGrid == null || _m_wtChatGrid == null)
        {
            return;
        }

        LANRARIAFriendInfo _info = _objs[0] as LANRARIAFriendInfo;
        if (_info == null)
        {
            return;
        }

        _m_wFriendGrid.onFriendChatNotify(_info);
        if (_m_wFriendGrid.selectedFriend !=  null && _m_wFriendGrid.selectedFriend != null && _m_wFriendGrid.selectedFriend.uId == _info.uId)
        {
            _m_wtChatGrid.setChatList(_info); 
        }
    }

    /// <summary>
    /// Online-status changes only redraw the friend grid.
    /// </summary>
    void _onFriendOnlineChanged(params object[] _objs)
    {
        if (_m_wFriendGrid != null)
        {
            _m_wFriendGrid.refreshWindow();
        }
    }

    void _onFriendPlayerStateChanged(params object[] _objs)
    {
        if (_m_wFriendGrid != null)
        {
            _m_wFriendGrid.refreshWindow();
        }
    }
    /// <summary>
    /// _objs[0] is cast directly, so a value of another type throws.
    /// </summary>
    void _onFriendInfoChanged(params object[] _objs)
    {
        if (_m_wFriendGrid != null)
        {
            _m_wFriendGrid.onFriendInfoChanged((LANRARIAFriendInfo)_objs[0]);
        }
    }


    /// <summary>
    /// Does nothing until the window and the friend grid exist.
    /// </summary>
    public void enableScrollRect(bool _isEnbale)
    {
        if (wnd == null || _m_wFriendGrid == null) {
            return;
        }
        _m_wFriendGrid.enableScrollRect(_isEnbale);
    }

    /// <summary>
    /// Smoothly scrolls the friend grid back to the top.
    /// </summary>
    public void friendGridmoveTop()
    {
        if(_m_wFriendGrid != null)
        {
            _m_wFriendGrid.lerpMoveToTop();
        }
    }
}
