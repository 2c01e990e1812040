/*
 * Drives the in-room quick chat panel as a singleton window. Once its view is ready, it wraps the
 * message grid, the channel tabs, the voice widget and the preset-message toggle, and it wires the
 * buttons. A channel can be chosen by a tab click or for a room kind through chgQuickChatViewType;
 * either way the channel is stored, the tab list is toggled, the channel label is reset and
 * onChgChatType is told. Typed text and preset messages both go to the server as a team chat
 * request tagged with the channel and the current chat panel view. Incoming chat from getChatDeal
 * is added to the grid and echoed in the collapsed strip, and a per-frame task watches input focus
 * so that focusing the field expands the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GarvaFen;


public class WCGGGUIWndQuickChat : _AWCGGGUIBasicWnd<WCGGGUIMonoQuickChat>
{
    /// <summary>
    /// Built with the class; the getter builds a new one only if this field has been set to null.
    /// </summary>
    private static WCGGGUIWndQuickChat                              _g_instance               = new WCGGGUIWndQuickChat();

    public static WCGGGUIWndQuickChat instance{ get { if (_g_instance == null) { _g_instance = new WCGGGUIWndQuickChat(); } return _g_instance; } }
    
    /// <summary>
    /// Grid of received chat lines; it stays null when the view has no grid object, and every
    /// caller checks for that.
    /// </summary>
    private WCGGGUIWndQuickChatGrid                                 _m_wQuickChatSubWnd;
    /// <summary>
    /// Channel tabs in the view's order, each routing its click to _chgChatType; it is null before
    /// init and after discard, which the methods treat as nothing to update.
    /// </summary>
    private List<WCGGGUIWndCommonChatTypeSwitchTabItem>             _m_lChatTypeTabList;
    
    /// <summary>
    /// Last input-field focus state seen by _update, so _onEditerDeal runs only when focus actually
    /// changes.
    /// </summary>
    private bool                                                    _m_bOnEditer;           //聊天框入口
    private EWCGChatType                                            _m_eChatType;           //频道类型
    private EWCGRoomChatType                                        _m_eRoomChatType;       //房间类型
    private EWCGChatUIView                                          _m_eChatUIView;         //当前聊天面板上下文

    /// <summary>
    /// Whether the channel tab list is open; each call to chgChatTypeWndShow flips it. It starts
    /// true at init, so the first flip hides the tabs.
    /// </summary>
    private bool                                                    _m_bSelecting;

    /// <summary>
    /// Scratch reference shared by the loops over the tab list.
    /// </summary>
    private WCGGGUIWndCommonChatTypeSwitchTabItem                   _m_wTempChatTypeTabItem;

    /// <summary>
    /// Earliest real time, in seconds since startup, at which the confirm button may send again.
    /// </summary>
    private float                                                   _m_fNextChatTime;

    private WCGGGUIWndCommonVoice                                   _m_wVoice;
     
    private WCGGGUIWndCommonToggle                                  _m_wQuickChatMsgToggle;

    private Action<EWCGChatType>                                    _m_dOnChgChatType;

    /// <summary>
    /// Per-frame task running _update; it is kept so it can be stopped on discard or before it is
    /// recreated.
    /// </summary>
    private WCGMonoTaskFrameCall                                    _m_ftFrameTask;
    
    /// <summary>
    /// Places the panel on the ADDITION layer, with no channel-change subscriber yet.
    /// </summary>
    protected WCGGGUIWndQuickChat() : base(EALUIWndLayer.ADDITION) { _m_dOnChgChatType = null; }

    public Action<EWCGChatType>                                     onChgChatType       { get { return _m_dOnChgChatType; } set { _m_dOnChgChatType = value; } }
    /// <summary>
    /// Read by the preset message window to filter its presets when it is shown.
    /// </summary>
    public EWCGChatUIView                                           chatUIView          { get { return _m_eChatUIView; } }

    protected override string                                       _monoAssetPath      { get { return WCGGGUIMonoQuickChat.assetPath; } }
    protected override string                                       _monoObjName        { get { return WCGGGUIMonoQuickChat.objName; } }
    protected override ALResourceCore                               _resourceCore       { get { return WCGGameResCore.instance; } }

    /// <summary>
    /// Each show refreshes the voice widget and turns the preset toggle off, so the toggle does not
    /// start in an on state.
    /// </summary>
    protected override void _onShowWnd()
    {
        if (_m_wVoice != null)
        {
            _m_wVoice.showWnd();
            _m_wVoice.refresh();
        }

        if (_m_wQuickChatMsgToggle != null)
        {
            _m_wQuickChatMsgToggle.showWnd();
            _m_wQuickChatMsgToggle.setSelected(false);
        }
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        if(_m_wQuickChatSubWnd != null)
        {
            _m_wQuickChatSubWnd.resetWnd();
        }

        if (_m_wVoice != null)
        {
            _m_wVoice.resetWnd();
        }

        if (_m_wQuickChatMsgToggle != null)
        {
            _m_wQuickChatMsgToggle.resetWnd();
        }
    }

    /// <summary>
    /// Discards each child wrapper and tab, then sets the fields to null so a later init builds
    /// them again. Null tabs in the list are skipped.
    /// </summary>
    protected override void _onDiscard()
    {
        if(_m_wQuickChatSubWnd != null)
        {
            _m_wQuickChatSubWnd.discard();
        }
        
        _m_wQuickChatSubWnd     = null;

        if (_m_lChatTypeTabList != null)
        {
            for (int i = 0; i < _m_lChatTypeTabList.Count; ++i)
            {
                _m_wTempChatTypeTabItem = _m_lChatTypeTabList[i];
                if (_m_wTempChatTypeTabItem == null)
                {
                    continue;
                }

                _m_wTempChatTypeTabItem.discard();
            }

            _m_lChatTypeTabList.Clear();
            _m_lChatTypeTabList     = null;

            _m_wTempChatTypeTabItem = null;
        }

        if(_m_wVoice != null)
        {
            _m_wVoice.discard();
        }

        _m_wVoice               = null;

        if (_m_wQuickChatMsgToggle != null)
        {
            _m_wQuickChatMsgToggle.discard();
        }

        _m_wQuickChatMsgToggle = null;

        // Stops the frame task so _update no longer runs against this panel once it is discarded.
        _discardUpdateTask();
    }

    /// <summary>
    /// Nothing happens before init or when the same non-NONE room kind is given again. A new kind
    /// is stored and each tab judges its visibility from it. After that, 1v1 and observer rooms
    /// preselect ROOM, player-team rooms preselect TEAM, and any other kind keeps the channel.
    /// Example: going from QUALIFYING_1V1 to QUALIFYING_NVN updates the tabs and selects TEAM.
    /// </summary>
    public void chgQuickChatViewType(EWCGRoomChatType _roomChatType)
    {
        if(_m_lChatTypeTabList == null)
        {
            return;
        }

        if(_m_eRoomChatType != EWCGRoomChatType.NONE
            && _m_eRoomChatType == _roomChatType)
        {
            return;
        }

        if (_m_eRoomChatType != _roomChatType)
        {
            _m_eRoomChatType    = _roomChatType;

            for (int i = 0; i < _m_lChatTypeTabList.Count; ++i)
            {
                _m_wTempChatTypeTabItem = _m_lChatTypeTabList[i];
                if (_m_wTempChatTypeTabItem == null)
                {
                    continue;
                }

                _m_wTempChatTypeTabItem.judgeView(_m_eRoomChatType);
            }
        }
        
        if(_roomChatType == EWCGRoomChatType.CUSTOM_GAME_1V1
            || _roomChatType == EWCGRoomChatType.CUSTOM_GAME_NVN_OB
            || _roomChatType == EWCGRoomChatType.QUALIFYING_1V1)
        {
            _preselectChatType(EWCGChatType.ROOM);
            return;
        }

        if(_roomChatType == EWCGRoomChatType.CUSTOM_GAME_NVN_PLAYER
            || _roomChatType == EWCGRoomChatType.QUALIFYING_NVN)
        {
            _preselectChatType(EWCGChatType.TEAM);
            return;
        }
    }

    /// <summary>
    /// The stored view tags every outgoing chat request and selects which presets the quick message
    /// window lists.
    /// </summary>
    public void setChatUIView(EWCGChatUIView _chatUIView)
    {
        if(_m_eChatUIView == _chatUIView)
        {
            return;
        }

        _m_eChatUIView  = _chatUIView;
    }

    /// <summary>
    /// Takes the same path as a tab click, so it also toggles the tab list and fires onChgChatType.
    /// </summary>
    public void _preselectChatType(EWCGChatType _chatType)
    {
        _chgChatType(_chatType);
    }

    /// <summary>
    /// Builds the child wrappers from whichever view objects exist and subscribes each tab's click
    /// to a channel change.
    /// </summary>
    protected override void _onWndInitDone()
    {

        if (null != wnd.quickChatGridMono)
        {
            _m_wQuickChatSubWnd = new WCGGGUIWndQuickChatGrid(wnd.quickChatGridMono);
        }

        _m_lChatTypeTabList     = new List<WCGGGUIWndCommonChatTypeSwitchTabItem>();

        if (wnd.chatTypeList != null)
        {
            for (int i = 0; i < wnd.chatTypeList.Count; ++i )
            {
                if(wnd.chatTypeList[i] == null)
                {
                    continue;
                }

                _m_wTempChatTypeTabItem     = new WCGGGUIWndCommonChatTypeSwitchTabItem(wnd.chatTypeList[i]);
                _m_wTempChatTypeTabItem.clickDelegate += _chgChatType;
                _m_lChatTypeTabList.Add(_m_wTempChatTypeTabItem);
            }
        }

        if (null != wnd.voice)
        {
            _m_wVoice           = new WCGGGUIWndCommonVoice(wnd.voice);
        }

        _m_bSelecting   = true;
        _m_bOnEditer    = false;

        // The panel starts collapsed.
        _onZoomChgDeal(true);

        // The first send is allowed at once; the cooldown starts only after a send.
        _m_fNextChatTime    = Time.realtimeSinceStartup;

        ALUGUICommon.combineBtnClick(wnd.shrinkBtn, _shrinkChatBtnClick);
        ALUGUICommon.combineBtnClick(wnd.ExpandBtn, _expandBtnClick);
        ALUGUICommon.combineBtnClick(wnd.chgChatTypeBtn, _clickChgChatType);
        ALUGUICommon.combineBtnClick(wnd.comfirmBtn, _onComfirmBtnClick);

        WCGColorTextWithChatType.setContext(wnd.typeTextWithShrink, string.Empty, 0);
        WCGColorTextWithChatType.setContext(wnd.ChatContextWithShrink, string.Empty, 0);

        _initUpdateTask();

        // NONE makes the next chgQuickChatViewType call treat any real room kind as a change.
        _m_eRoomChatType    = EWCGRoomChatType.NONE;

        if (wnd.monoQuickChatMsg != null)
        {
            _m_wQuickChatMsgToggle = new WCGGGUIWndCommonToggle(wnd.monoQuickChatMsg);
            _m_wQuickChatMsgToggle.setSelected(false);

            _m_wQuickChatMsgToggle.clickDelegate += _onClickQuickChatMsgToggle;
        }
    }

    public void setQuickChatMsgToggleState(bool _isOn)
    {
        if (_m_wQuickChatMsgToggle != null)
        {
            _m_wQuickChatMsgToggle.setSelected(_isOn);
        }
    }

    private void _expandBtnClick(GameObject _go)
    {
        _onZoomChgDeal(false);
    }

    private void _shrinkChatBtnClick(GameObject _go)
    {
        _onZoomChgDeal(true);
    }

    /// <summary>
    /// Ignores clicks when there is no view or no tab, and otherwise applies that tab's channel.
    /// </summary>
    private void _chgChatType(WCGGGUIWndCommonChatTypeSwitchTabItem _wnd)
    {
        if(null == wnd || _wnd == null)
        {
            return;
        }

        _chgChatType(_wnd.ChatType);
    }

    /// <summary>
    /// Stores the channel, toggles the tab list, and sets the label from the key "#*chat_type_"
    /// plus the enum name (TEAM gives "#*chat_type_TEAM"), then tells the subscriber.
    /// </summary>
    private void _chgChatType(EWCGChatType _chatType)
    {
        _m_eChatType    = _chatType;

        chgChatTypeWndShow();

        ALUGUICommon.setLabelTxt(wnd.chatType, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_type_" + _m_eChatType));

        if(_m_dOnChgChatType != null)
        {
            _m_dOnChgChatType(_m_eChatType);
        }
    }

    /// <summary>
    /// The switch button opens or closes the tab list without changing the channel.
    /// </summary>
    private void _clickChgChatType(GameObject _go)
    {
        chgChatTypeWndShow();
    }

    /// <summary>
    /// Toggles the preset message window through the UI queue: an open window is rolled back, and
    /// otherwise a new queue node opens it.
    /// </summary>
    private void _clickQuickMsgButton(GameObject _go)
    {
        if (WCGGGUIWndQuickChatMsg.instance.isShow)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueQuickChatQuickMsgNode));
        }
        else
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueQuickChatQuickMsgNode());
        }
    }

    /// <summary>
    /// Flips the open flag, then shows only tabs with CanSee while open and hides every tab while
    /// closed. The flag flips even when the list is null.
    /// </summary>
    private void chgChatTypeWndShow()
    {
        _m_bSelecting   = !_m_bSelecting;

        if (_m_lChatTypeTabList == null)
        {
            return;
        }

        for(int i = 0; i < _m_lChatTypeTabList.Count; ++i)
        {
            _m_wTempChatTypeTabItem = _m_lChatTypeTabList[i];
            if(_m_wTempChatTypeTabItem == null)
            {
                continue;
            }

            if(_m_bSelecting && _m_wTempChatTypeTabItem.CanSee)
            {
                _m_wTempChatTypeTabItem.showWnd();
            }
            else
            {
                _m_wTempChatTypeTabItem.hideWnd();
            }
        }
    }

    /// <summary>
    /// The checks run in order: view present, then cooldown, then non-empty text. A rejected click
    /// shows a tip and keeps the typed text.
    /// </summary>
    private void _onComfirmBtnClick(GameObject _go)
    {
        if(null == wnd || wnd.chatContextInputField == null)
        {
            Debug.LogError("component is incomplete");
            return;
        }

        if(Time.realtimeSinceStartup < _m_fNextChatTime)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*send_chat_cd"));
            return;
        }

        if(string.IsNullOrEmpty(wnd.chatContextInputField.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*please_input_chat_context"));
            return;
        }

        // Example: with chatCDTime 3, a send at 10 s sets the next allowed time to 13 s, so a
        // click at 12 s shows the cooldown tip.
        _m_fNextChatTime    = Time.realtimeSinceStartup + wnd.chatCDTime;

        string _content     = wnd.chatContextInputField.text;
        // Filters the text in place through the ref argument before it is sent; the input is
        // cleared only after sending.
        WCGSingleton<WCGCharacterDetermineMgr>.instance.replaceIllegalCharacter(ref _content);

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_013_ChatOp.make_001_ReqTeamChat(_content, (int)_m_eChatType, _m_eChatUIView));

        wnd.chatContextInputField.text  = string.Empty;
    }

    /// <summary>
    /// Mirrors the toggle state, then opens the preset window only if it is not already open and
    /// closes it only if it is open, so repeated states do not stack queue nodes.
    /// </summary>
    private void _onClickQuickChatMsgToggle(bool _isOn)
    {
        if(_m_wQuickChatMsgToggle != null)
        {
            _m_wQuickChatMsgToggle.setSelected(_isOn);
        }

        if (_isOn)
        {
            if (!WCGGGUIWndQuickChatMsg.instance.isShow)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueQuickChatQuickMsgNode());
            }
        }
        else
        {
            if (WCGGGUIWndQuickChatMsg.instance.isShow)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueQuickChatQuickMsgNode));
            }
        }
    }

    /// <summary>
    /// Sends a preset message on the current channel and view with no cooldown or empty check. When
    /// the panel has no view or is hidden nothing is sent, but the callback still runs, so the
    /// caller's cleanup happens either way.
    /// </summary>
    public void comfirmSendChat(string _content, Action _onDoneAction)
    {
        if(null == wnd || !isShow)
        {
            if(_onDoneAction != null)
            {
                _onDoneAction();
            }

            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_013_ChatOp.make_001_ReqTeamChat(_content, (int)_m_eChatType, _m_eChatUIView));

        if(_onDoneAction != null)
        {
            _onDoneAction();
        }
    }

    /// <summary>
    /// Adds the line to the grid and shows it in the collapsed strip coloured by type, for example
    /// name "A" and text "hi" as "A:hi". The int type is also cast to EWCGChatType to build the
    /// channel label key.
    /// </summary>
    public void getChatDeal(string _playerName, int _type, string _context)
    {
        if(_m_wQuickChatSubWnd != null)
        {
            _m_wQuickChatSubWnd.addNewChatInfo(_playerName, _type, _context);
        }

        if(wnd.ChatContextWithShrink != null)
        {
            WCGColorTextWithChatType.setContext(wnd.ChatContextWithShrink, string.Format("{0}:{1}", _playerName, _context), _type);
        }

        if(wnd.typeTextWithShrink != null)
        {
            WCGColorTextWithChatType.setContext(wnd.typeTextWithShrink, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_type_" + (EWCGChatType)_type), _type);
        }
    }

    #region updateTask
    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        { _m_ftFrameTask.discard(); }
        _m_ftFrameTask = null;
    }

    /// <summary>
    /// Discards any earlier task first so that only one per-frame task runs.
    /// </summary>
    private void _initUpdateTask()
    {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    /// <summary>
    /// Acts only when focus changes. Gaining focus sets the flag and expands the panel; losing it
    /// only clears the flag.
    /// </summary>
    private void _update()
    {
        if(wnd.chatContextInputField == null)
        {
            return;
        }

        if(wnd.chatContextInputField.isFocused == _m_bOnEditer)
        {
            return;
        }

        _m_bOnEditer            = wnd.chatContextInputField.isFocused;
        _onEditerDeal();
    }
    #endregion

    /// <summary>
    /// Only a gain of focus expands the panel; losing focus leaves the current size.
    /// </summary>
    private void _onEditerDeal()
    {
        if (_m_bOnEditer)
        {
            _onZoomChgDeal(false);
        }
    }

    /// <summary>
    /// True shows the collapsed-mode objects and hides the expanded-mode ones; false does the
    /// reverse.
    /// </summary>
    private void _onZoomChgDeal(bool _shirk)
    {
        if(wnd.shrinkShowGoList != null)
        {
            for(int i = 0; i < wnd.shrinkShowGoList.Count; ++i)
            {
                ALUGUICommon.setGameObjEnable(wnd.shrinkShowGoList[i], _shirk);
            }
        }

        if(wnd.enlargeShowGoList != null)
        {
            for(int i = 0; i < wnd.enlargeShowGoList.Count; ++i)
            {
                ALUGUICommon.setGameObjEnable(wnd.enlargeShowGoList[i], !_shirk);
            }
        }
    }

    /// <summary>
    /// Ignored when the view had no voice object; otherwise it sets the enabled state, replaces
    /// both button callbacks and refreshes.
    /// </summary>
    public void setVoice(bool _isEnable, Action<bool> _onClickMicroBtn, Action<bool> _onClickSpeakerBtn)
    {
        if (_m_wVoice == null)
        {
            return;
        }

        _m_wVoice.setIsEnableVoice(_isEnable);
        _m_wVoice.onClickMicroBtn   = _onClickMicroBtn;
        _m_wVoice.onClickSpeakerBtn = _onClickSpeakerBtn;
        _m_wVoice.refresh();
    }
}
