/*
 * Runs the chat window, a singleton. When the window loads, it builds three sub-windows: the
 * message grid, the big horn banner and the voice input. It also reads horn item counts and shop
 * goods from the reference config, binds the buttons and subscribes to bag item events. When
 * shown, it displays only a connecting overlay until chat is initialised; otherwise it fills the
 * view, starts a per-frame task and registers for chat messages, and hiding undoes the task and
 * registrations. Text and voice both send through _doSendChat, which validates the message and
 * applies a realtime cooldown. Big horn messages show one at a time for a minimum and maximum stay
 * in server seconds, and later ones queue until the frame task pops them.
 */
using System;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WCGGUIWndChat : _AWCGGGUIBasicWnd<WCGGGUIMonoChat>
{
    /// <summary>
    /// Created when the type is initialised; the constructor is protected, so instance is the only
    /// way to reach it.
    /// </summary>
    private static WCGGUIWndChat _g_instance = new WCGGUIWndChat();

    private WCGGUIWndChatBigHorn _m_wChatBigHorn;
    private WCGGUIWndChatGrid _m_wChatGrid;

    /// <summary>
    /// Time.realtimeSinceStartup value when the send cooldown ends; it starts at 0, so the first
    /// send is never blocked.
    /// </summary>
    private float _m_fDoneChatCDTime;
    private long _curSelectViewUId; //当前选中要查看的玩家信息UID

    private WCGGGUIWndVoiceInput _m_wVoiceInputWnd;

    /// <summary>
    /// Server second before which a newer big horn may not replace the one on screen; 0 means no
    /// banner has been shown yet.
    /// </summary>
    private int _m_iNextBigHornStartTime;
    /// <summary>
    /// Server second after which the current banner counts as expired and _refreshBigHorn hides it.
    /// </summary>
    private int _m_iCurBigHornEndTime;

    /// <summary>
    /// Exists only while the window is shown with chat initialised; _onChatConnected treats null as
    /// "shown while still connecting".
    /// </summary>
    private WCGMonoTaskFrameCall _m_ftFrameTask;
    
    /// <summary>
    /// Null when the config has no uniform ref for that horn, in which case the label shows 0; bag
    /// events keep the count current.
    /// </summary>
    private WCGHornInfo _m_infoSmallHorn;
    private WCGHornInfo _m_infoBigHorn;
    /// <summary>
    /// Null when the goods id is missing or its amount list does not hold exactly one entry; horn
    /// buttons then show a tip instead of a buy dialog.
    /// </summary>
    private LANRARIAShopGoodsInfo _m_infoShopGoodsForSmallHorn;
    private LANRARIAShopGoodsInfo _m_infoShopGoodsForBigHorn;

    protected WCGGUIWndChat(): base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGUIWndChat instance
    {
        get { return _g_instance; }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoChat.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoChat.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// Releases the sub-windows and cached info, and removes the bag handlers added in
    /// _onWndInitDone; message handlers are removed separately in _onHideWnd.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wChatBigHorn != null)
        {
            _m_wChatBigHorn.discard();
            _m_wChatBigHorn = null;
        }

        if (_m_wChatGrid != null)
        {
            _m_wChatGrid.discard();
            _m_wChatGrid = null;
        }

        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.discard();
            _m_wVoiceInputWnd = null;
        }

        _m_ftFrameTask = null;

        _m_infoSmallHorn = null;
        _m_infoBigHorn = null;

        _m_infoShopGoodsForSmallHorn = null;
        _m_infoShopGoodsForBigHorn = null;

		WCGSingleton<WCGBagMgr>.instance.addItemEvent -= addOrUpdateBagItem;
        WCGSingleton<WCGBagMgr>.instance.updateItemEvet -= addOrUpdateBagItem;
        WCGSingleton<WCGBagMgr>.instance.removeItemEvent -= removeBagItem;
    }

    protected override void _onHideWnd()
    {
		// Stops the per-frame cooldown label and banner refresh while hidden.
		_discardUpdateTask();

        WinMsg.UnregisterMsg(WinMsgType.ON_REC_CHAT_MSG, _onRecChatMsg);
        WinMsg.UnregisterMsg(WinMsgType.ON_REC_CHAT_BIG_HORN, _onRecChatBigHornMsg);
        // Also covers the case where the window was hidden while connecting and this was the only
        // registered handler.
        WinMsg.UnregisterMsg(WinMsgType.ON_CHAT_CONNECTED, _onChatConnected);
        WinMsg.UnregisterMsg(WinMsgType.ON_CHAT_DISCONNECT, _onChatDisconnect);
        WinMsg.UnregisterMsg(WinMsgType.ON_SELECT_VIEW_OTHER_PLAYER, _onSelectViewOtherPlayer);

        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.hideWnd();
        }
    }

    protected override void _onReset()
    {
        if (_m_wChatGrid != null)
        {
            _m_wChatGrid.resetWnd();
        }

        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        // Until chat is initialised, only the connecting overlay is shown and only the connected
        // message is registered; _onChatConnected fills the window in then.
        if (!LANRARIAChatInfo.instance.isInited())
        {
            ALUGUICommon.setGameObjEnable(wnd.chatConnecting);
            WinMsg.RegisterMsg(WinMsgType.ON_CHAT_CONNECTED, _onChatConnected);
            return;
        }
        ALUGUICommon.setGameObjDisable(wnd.chatConnecting);

        if (_m_wChatGrid != null)
        {
            _m_wChatGrid.showWnd();
            _m_wChatGrid.setItemList();
        }

        _showNewestBigHorn();

        if (_m_wVoiceInputWnd != null)
        {
            _m_wVoiceInputWnd.showWnd();
        }

        // A missing horn ref shows a count of 0 rather than leaving the label stale.
        if (_m_infoSmallHorn != null)
        {
            ALUGUICommon.setLabelTxt(wnd.txtSmallHornCount, _m_infoSmallHorn.count);
        }
        else
        {
            ALUGUICommon.setLabelTxt(wnd.txtSmallHornCount, 0);
        }
        if (_m_infoBigHorn != null)
        {
            ALUGUICommon.setLabelTxt(wnd.txtBigHornCount, _m_infoBigHorn.count);
        }
        else
        {
            ALUGUICommon.setLabelTxt(wnd.txtBigHornCount, 0);
        }

        // _initUpdateTask discards any existing task first, so re-entering from _onChatConnected
        // still leaves exactly one task.
        _initUpdateTask();

        WinMsg.RegisterMsg(WinMsgType.ON_REC_CHAT_MSG, _onRecChatMsg);
        WinMsg.RegisterMsg(WinMsgType.ON_REC_CHAT_BIG_HORN, _onRecChatBigHornMsg);
        // Kept registered after connecting so a reconnect after ON_CHAT_DISCONNECT refreshes the
        // session label and hides the overlay.
        WinMsg.RegisterMsg(WinMsgType.ON_CHAT_CONNECTED, _onChatConnected);
        WinMsg.RegisterMsg(WinMsgType.ON_CHAT_DISCONNECT, _onChatDisconnect);
        WinMsg.RegisterMsg(WinMsgType.ON_SELECT_VIEW_OTHER_PLAYER, _onSelectViewOtherPlayer);
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        
        if (null != wnd.monoChatGrid)
        {
            _m_wChatGrid = new WCGGUIWndChatGrid(wnd.monoChatGrid as WCGGGUIMonoChatGrid);
        }

        if (null != wnd.monoBigHorn)
        {
            _m_wChatBigHorn = new WCGGUIWndChatBigHorn(wnd.monoBigHorn as WCGGGUIMonoChatBigHorn);
        }
        
        if (wnd.monoVoiceInput != null)
        {
            _m_wVoiceInputWnd = new WCGGGUIWndVoiceInput(wnd.monoVoiceInput, new WorldVoiceInput());
        }

        // Horn and goods info are built only when still null, so a second init keeps the counts
        // that bag events have updated.
        if (_m_infoSmallHorn == null)
        {
            WCGSOUniformRefObj uniformRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(WCGSingleton<WCGRefCoreMgr>.instance.general.chat_small_horn_show_uniform);
            if (uniformRef != null)
            {
                // Read once here; later changes arrive through addOrUpdateBagItem and
                // removeBagItem.
                long count = WCGCommon.getItemCount(uniformRef);
                _m_infoSmallHorn = new WCGHornInfo(uniformRef, count);
            }
        }

        if (_m_infoBigHorn == null)
        {
            WCGSOUniformRefObj uniformRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_show_uniform);
            if (uniformRef != null)
            {
                long count = WCGCommon.getItemCount(uniformRef);
                _m_infoBigHorn = new WCGHornInfo(uniformRef, count);
            }
        }

        if (_m_infoShopGoodsForBigHorn == null)
        {
            long bigHorn_goodsId = WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_goods_id;
            LANRARIAShopGoodsRefObj goodsForBigHorn = _getHornGoodsRefObj(bigHorn_goodsId);
            if (goodsForBigHorn != null)
            {
                // amount[0] is safe because _getHornGoodsRefObj returns only refs with exactly one
                // amount entry.
                _m_infoShopGoodsForBigHorn = new LANRARIAShopGoodsInfo(goodsForBigHorn, EWCGShopType.COMM, goodsForBigHorn.amount[0]);
            }
        }

        if (_m_infoShopGoodsForSmallHorn == null)
        {
            long smallHorn_goodsId = WCGSingleton<WCGRefCoreMgr>.instance.general.chat_small_horn_goods_id;
            LANRARIAShopGoodsRefObj goodsForSmallHorn = _getHornGoodsRefObj(smallHorn_goodsId);
            if (goodsForSmallHorn != null)
            {
                _m_infoShopGoodsForSmallHorn = new LANRARIAShopGoodsInfo(goodsForSmallHorn, EWCGShopType.COMM, goodsForSmallHorn.amount[0]);
            }
        }

        if (null != wnd.txtSessionIdx && LANRARIAChatInfo.instance.isInited()) //show session idx after wnd is done
        {
            ALUGUICommon.setLabelTxt(wnd.txtSessionIdx, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_session_title"), LANRARIAChatInfo.instance.sessionIdx));
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);
        ALUGUICommon.combineBtnClick(wnd.btnQuitMask, _onClickCloseButton);
        ALUGUICommon.combineBtnClick(wnd.btnSend, _onClickSendButton);

        ALUGUICommon.combineBtnClick(wnd.btnBigHorn, _onClickSendBigHorn);
        ALUGUICommon.combineBtnClick(wnd.btnSmallHorn, _onClickSendSmallHorn);

        ALUGUICommon.combineBtnClick(wnd.btnChangeSession, _onClickChangeSession);
        wnd.inputText.onValueChanged.AddListener(_onCheckContentLength);

        // Subscribed at init and removed only in _onDiscard, so horn counts keep updating while
        // the window is hidden.
        WCGSingleton<WCGBagMgr>.instance.addItemEvent += addOrUpdateBagItem;
        WCGSingleton<WCGBagMgr>.instance.updateItemEvet += addOrUpdateBagItem;
        WCGSingleton<WCGBagMgr>.instance.removeItemEvent += removeBagItem;
    }

    /// <summary>
    /// Returns the shop goods ref only if it exists and its amount list has exactly one entry; a
    /// missing ref, null list or a list of two entries all give null.
    /// </summary>
    private LANRARIAShopGoodsRefObj _getHornGoodsRefObj(long _goodsId)
    {
        LANRARIAShopGoodsRefObj goodsRef = WCGSingleton<WCGRefCoreMgr>.instance.shopGoodsMap.getRef(_goodsId);
        if (goodsRef == null)
        {
            return null;
        }
        if (goodsRef.amount == null || goodsRef.amount.Count != 1)
        {
            return null;
        }
        return goodsRef;
    }

    /// <summary>
    /// Public entry for the voice input. It drops the audio unless the window exists and is shown,
    /// and ignores whether the send succeeded.
    /// </summary>
    public void sendAudioChat(WCGVoiceMsg _audio)
    {
        if (_audio == null)
        {
            return;
        }

        if (null == wnd || !isShow)
        {
            return;
        }
        
        _doSendChat(_audio.genVoiceJsonString(), EWCGChatMsgType.VOICE);
    }

    /// <summary>
    /// Checks run in order: empty content, then length (text only, so voice JSON skips it), then
    /// cooldown. Each failure shows a tip and returns false. Example: with max_chat_msg_length 100,
    /// a 101-character text fails and the tip is formatted with 100. True means only that the
    /// content was passed to sendSessionMsg.
    /// </summary>
    private bool _doSendChat(string _chatContent, EWCGChatMsgType _msgType)
    {
        if(string.IsNullOrEmpty(_chatContent))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_can_not_be_null"));
            return false;
        }

        if (_msgType == EWCGChatMsgType.TEXT)
        {
            if (_chatContent.Length <= 0 || _chatContent.Length > WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_characters_length_fail"), WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length));
                return false;
            }
        }

        if(!_checkCD())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*send_chat_cd"));
            return false;
        }

        // The cooldown starts before the message is handed on, whatever happens to it afterwards.
        _setSendChatCD();

        LANRARIAChatInfo.instance.sendSessionMsg(_chatContent, _msgType);

        return true;
    }

    private void _onRecChatMsg(params object[] _objs)
    {
        _onShowChatMsg();
    }

    /// <summary>
    /// Shows the pushed big horn at once if none has ever been shown or the current one is past its
    /// maximum stay. Otherwise it queues the message and echoes it to the main chat. Example with
    /// min 5 and max 10: a horn at t=100 sets next start 105 and end 110; one at t=103 is queued
    /// and popped by _refreshBigHorn at t≥105.
    /// </summary>
    private void _onRecChatBigHornMsg(params object[] _objs)
    {
        if (_m_wChatBigHorn == null)
        {
            return;
        }

        // The first argument of this message is cast directly to the push message type.
        GS2GC.p002_MsgOp.MCCGS2GC_002_002_NoticePushMsg _msg = (GS2GC.p002_MsgOp.MCCGS2GC_002_002_NoticePushMsg)_objs[0];
        LANRARIAChatDataInfo _msgInfo = new LANRARIAChatDataInfo(_msg);

        // Server time is in milliseconds and is turned into whole seconds here, the unit every
        // horn timestamp in this class uses.
        int _curTime = (int)(WCGFpsAndPingMgr.instance.serverTimeTag / 1000L);

        // The test uses the end time, not the next-start time, so a push arriving between min and
        // max stay is queued and shown on the next frame tick.
        if (_m_iNextBigHornStartTime == 0 || _curTime >= _m_iCurBigHornEndTime)
        {
            _m_wChatBigHorn.setChatItem(_msgInfo);
            _m_wChatBigHorn.showWnd();
            _m_iNextBigHornStartTime = _curTime + WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_min_stay_sec;
            _m_iCurBigHornEndTime = _curTime + WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_max_stay_sec;
        }
        else
        {
            LANRARIAChatInfo.instance.chatBigHornDataMgr.addMsg(_msgInfo);
            WCGGGUIWndMainChat.instance.setShowMsg(_msgInfo.name, _msgInfo.msgContent);
        }
    }

    private void _onClickCloseButton(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueMainReuseNode));
    }

    private void _onClickSendButton(GameObject _go)
    {
        if(null == wnd || null == wnd.inputText)
        {
            return;
        }

        // The input is cleared only on a successful send, so rejected text stays for editing.
        if (_doSendChat(wnd.inputText.text, EWCGChatMsgType.TEXT))
        {
            wnd.inputText.text = string.Empty;
            return;
        }
    }

    /// <summary>
    /// Without the cost item, it opens a buy confirmation if horn goods are configured, or else
    /// shows a tip. With the item, it queues the send-big-horn node.
    /// </summary>
    private void _onClickSendBigHorn(GameObject _go)
    {
        if (WCGCommon.hasItem(WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_cost_item_list) == false)
        {
            if(_m_infoShopGoodsForBigHorn == null)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_big_horn_cost_item_list"));
            }
            else
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGoodsForHornConfirmBuy(EWCGChatMsgFlag.BIG_HORN, _m_infoShopGoodsForBigHorn));
            }
            return;
        }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueChatSendBigHornNode());
    }

    /// <summary>
    /// Same flow as _onClickSendBigHorn, using the small horn item list, goods and send node.
    /// </summary>
    private void _onClickSendSmallHorn(GameObject _go)
    {
        if (WCGCommon.hasItem(WCGSingleton<WCGRefCoreMgr>.instance.general.chat_small_horn_cost_item_list) == false)
        {
            if(_m_infoShopGoodsForSmallHorn == null)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_small_horn_cost_item_list"));
            }
            else
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGoodsForHornConfirmBuy(EWCGChatMsgFlag.SMALL_HORN, _m_infoShopGoodsForSmallHorn));
            }
            return;
        }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueChatSendSmallHornNode());
    }

    private void _onClickChangeSession(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueChatChangeSessionNode());
    }

    private void _onShowChatMsg()
    {
        if(null == _m_wChatGrid)
        {
            return;
        }

        _m_wChatGrid.setItemList();
    }

    /// <summary>
    /// realtimeSinceStartup ignores Time.timeScale, so the cooldown runs even while game time is
    /// scaled or paused.
    /// </summary>
    private bool _checkCD()
    {
        return Time.realtimeSinceStartup >= _m_fDoneChatCDTime;
    }

    private void _setSendChatCD()
    {
        // A cooldown of zero or less leaves the end time unchanged, so there is no cooldown at
        // all.
        if (WCGSingleton<WCGRefCoreMgr>.instance.general.send_chat_msg_cd_sec <= 0)
        {
            return;
        }
        _m_fDoneChatCDTime = Time.realtimeSinceStartup + WCGSingleton<WCGRefCoreMgr>.instance.general.send_chat_msg_cd_sec;
    }

    public void enableScrollRect(bool _isEnbale)
    {
        if(null == wnd || null == _m_wChatGrid)
        {
            return;
        }

        _m_wChatGrid.enableScrollRect(_isEnbale);
    }

    /// <summary>
    /// If the window was shown while connecting, only this handler was registered. It removes that
    /// handler and runs _onShowWnd, which registers the full set, this one included.
    /// </summary>
    private void _onChatConnected(params object[] _objs)
    {
        if(null == wnd)
        {
            return;
        }

        // A window shown before chat was initialised has no update task yet: it is filled in now.
        if (null == _m_ftFrameTask && isShow)
        {
            WinMsg.UnregisterMsg(WinMsgType.ON_CHAT_CONNECTED, _onChatConnected);
            _onShowWnd();
        }

        // Refreshed on every connect because a reconnect may report a different session index.
        ALUGUICommon.setLabelTxt(wnd.txtSessionIdx, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_session_title"), LANRARIAChatInfo.instance.sessionIdx));
        ALUGUICommon.setGameObjDisable(wnd.chatConnecting);

        _onShowChatMsg();
    }

    private void _onChatDisconnect(params object[] _objs)
    {
        if(null == wnd)
        {
            return;
        }
        ALUGUICommon.setGameObjEnable(wnd.chatConnecting);
    }

    /// <summary>
    /// Acts as a toggle. Selecting the same uid again while the player window is shown closes it
    /// and resets the selection to 0. Any other selection, including the same uid when that window
    /// is closed, requests that player's info. Example: select 7 → request; select 7 again → close;
    /// select 9 → request.
    /// </summary>
    private void _onSelectViewOtherPlayer(params object[] _objs)
    {
        long _selectUid = (long)_objs[0];
        if(_curSelectViewUId == 0)
        {
            _curSelectViewUId = _selectUid;
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_026_ChatOp.make_001_ReqOtherUser(_selectUid));
        }
        else if(_curSelectViewUId == _selectUid && WCGGUIWndChatPlayer.instance.isShow == true)
        {
            _curSelectViewUId = 0;
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueWorldChatPlayerInfoNode));
        }
        else
        {
            _curSelectViewUId = _selectUid;
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_026_ChatOp.make_001_ReqOtherUser(_selectUid));
        }
    }

    private void _btnSendCdShow()
    {
        // Rounds the remaining seconds to the nearest whole number. With 2.6 s left the label
        // shows 3; with under half a second left the normal send button is already back.
        int _curSec = (int)Math.Round(_m_fDoneChatCDTime - Time.realtimeSinceStartup);
        if(_curSec > 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtBtnSendDisabled, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*world_chat_btn_cd"), _curSec));
            ALUGUICommon.setGameObjDisable(wnd.btnSend);
            ALUGUICommon.setGameObjEnable(wnd.btnSendDisabled);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.btnSend);
            ALUGUICommon.setGameObjDisable(wnd.btnSendDisabled);
        }
    }

    /// <summary>
    /// Discards any earlier task first, so only one frame task runs at a time.
    /// </summary>
    private void _initUpdateTask()
    {
        _discardUpdateTask();

        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    /// <summary>
    /// Runs every frame while the window is shown, updating the send button cooldown state and the
    /// big horn rotation.
    /// </summary>
    private void _onTimerUpdate()
    {
        _btnSendCdShow();

        int _curTime = (int)(WCGFpsAndPingMgr.instance.serverTimeTag / 1000L);
        _refreshBigHorn(_curTime);
    }

    /// <summary>
    /// Trims input beyond max_chat_msg_length back to that length and shows the same tip as a
    /// rejected send. Example: max 100 and 105 characters typed → the first 100 are kept.
    /// </summary>
    private void _onCheckContentLength(string _str)
    {
        if (_str.Length > WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_characters_length_fail"), WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length));
            wnd.inputText.text = _str.Substring(0, WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length);
        }
    }

    /// <summary>
    /// After the minimum stay, it pops the next queued horn, shows it and restarts both timers.
    /// Failing that, it hides the banner once the maximum stay has passed, using a strict
    /// greater-than. Example: timers set at t=100 with min 5 and max 10: a queued horn replaces it
    /// at t=105; with none queued, it hides at t=111.
    /// </summary>
    private void _refreshBigHorn(int _curTime)
    {
        if(_m_wChatBigHorn == null)
        {
            return;
        }

        if (_curTime >= _m_iNextBigHornStartTime)
        {
            LANRARIAChatDataInfo _msgInfo = LANRARIAChatInfo.instance.chatBigHornDataMgr.popMsg();
            if (_msgInfo != null)
            {
                _m_wChatBigHorn.setChatItem(_msgInfo);
                _m_iNextBigHornStartTime = _curTime + WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_min_stay_sec;
                _m_iCurBigHornEndTime = _curTime + WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_max_stay_sec;
                return;
            }
        }

        if (_curTime > _m_iCurBigHornEndTime)
        {
            _m_wChatBigHorn.hideWnd();
            return;
        }
    }

    /// <summary>
    /// On show, pops one queued horn and displays it unless it is older than the maximum stay,
    /// measured from its msgTime. Example with max 10: msgTime 200 and now 211 drops that message;
    /// now 210 shows it and restarts the timers from now.
    /// </summary>
    private void _showNewestBigHorn()
    {
        LANRARIAChatDataInfo _msgInfo = LANRARIAChatInfo.instance.chatBigHornDataMgr.popMsg();
        if(_msgInfo == null)
        {
            return;
        }

        int _curTime = (int)(WCGFpsAndPingMgr.instance.serverTimeTag / 1000L);

        if (_curTime > _msgInfo.msgTime + WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_max_stay_sec)
        {
            return;
        }
        else
        {
            _m_iNextBigHornStartTime = _curTime + WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_min_stay_sec;
            _m_iCurBigHornEndTime = _curTime + WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_max_stay_sec;

            _m_wChatBigHorn.setChatItem(_msgInfo);
            _m_wChatBigHorn.showWnd();
        }
    }

    /// <summary>
    /// Big horn is matched first; an item id matching neither horn changes nothing.
    /// </summary>
    private void _updateHornCount(long _itemId, long _count)
    {
        if (_m_infoBigHorn != null && _m_infoBigHorn.itemId == _itemId)
        {
            _m_infoBigHorn.refreshCount(_count);
            ALUGUICommon.setLabelTxt(wnd.txtBigHornCount, _count);
        }
        else if(_m_infoSmallHorn != null && _m_infoSmallHorn.itemId == _itemId)
        {
            _m_infoSmallHorn.refreshCount(_count);
            ALUGUICommon.setLabelTxt(wnd.txtSmallHornCount, _count);
        }
    }

    public void addOrUpdateBagItem(WCGBagItem _item)
    {
        if (_item == null)
        {
            return;
        }
        _updateHornCount(_item.itemId, _item.count);
    }

    /// <summary>
    /// Removing the item from the bag is treated as a count of 0.
    /// </summary>
    public void removeBagItem(WCGBagItem _item)
    {
        if (_item == null)
        {
            return;
        }
        _updateHornCount(_item.itemId, 0);
    }
}
