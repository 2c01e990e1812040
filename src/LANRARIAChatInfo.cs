/*
 * Keeps the single chat state for the client: the current session id and index, the normal message
 * store and the big-horn store. Joining a session records it and adds a local system line.
 * Outgoing chat goes through the chat client listener, while horn messages and session requests go
 * through the game-server listener. Incoming pushes are parsed into LANRARIAChatDataInfo, routed
 * by their flag to one of the two stores, broadcast as window messages and shown in the main chat
 * preview. unsetSession, resetSession and clear each add one more layer of teardown.
 */
using System;
using System.Collections.Generic;
using Common;
using GC2GS.p002_MsgOp;
using GS2GC.p002_MsgOp;

public class LANRARIAChatInfo {
    private static LANRARIAChatInfo _g_instance = new LANRARIAChatInfo();
    private int _m_iSessionIdx;
    private long _m_lSessionId;
    private LANRARIAChatDataMgr _m_mgrChatDataMgr;
    private WCGChatBigHornDataMgr _m_mgrChatBigHornDataMgr;


    public LANRARIAChatInfo() {
        _m_lSessionId = -1;
        _m_iSessionIdx = -1;
        _m_mgrChatDataMgr = new LANRARIAChatDataMgr();
        _m_mgrChatBigHornDataMgr = new WCGChatBigHornDataMgr();
    }

    public static LANRARIAChatInfo instance {
        get {
            return _g_instance;
        }
    }

    public long sessionId {
        get {
            return _m_lSessionId;
        }
    }

    public int sessionIdx {
        get {
            return _m_iSessionIdx;
        }
    }

    public LANRARIAChatDataMgr chatDataMgr {
        get {
            return _m_mgrChatDataMgr;
        }
    }

    public WCGChatBigHornDataMgr chatBigHornDataMgr {
        get {
            return _m_mgrChatBigHornDataMgr;
        }
    }

    /// <summary>
    /// A session counts as joined only for a positive id; -1 marks no session.
    /// </summary>
    public bool isInited() {
        return _m_lSessionId > 0;
    }

    public void joinSession(long _sessionId, int _sessionIdx) {
        // Re-joining the current session is ignored so the join line and connected event are not
        // repeated; switching to a different session does not clear the stored messages.
        if(_m_lSessionId > 0 && _m_lSessionId == _sessionId) {
            return;
        }

        _m_lSessionId = _sessionId;
        _m_iSessionIdx = _sessionIdx;

        string _tipStr = String.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_join_session"), _sessionIdx);
        _m_mgrChatDataMgr.addMsg(new LANRARIAChatDataInfo(EWCGChatMsgType.TEXT, EWCGChatMsgFlag.SYS, _tipStr));
        //发送信息
        WinMsg.SendMsg(WinMsgType.ON_CHAT_CONNECTED);
    }

    /// <summary>
    /// Each of the three send methods drops the message while the id is -1 after unsetSession.
    /// </summary>
    public void sendSessionMsg(string _content, EWCGChatMsgType _msgType) {
        if(_m_lSessionId < 0) {
            return;
        }
        MCCGC2GS_002_001_ReqSendMsg _msgReq = new MCCGC2GS_002_001_ReqSendMsg();
        _msgReq.setMsg(_setChatMsg(_content, _msgType));
        WCGChatClientListener.sendMsg(_msgReq);
    }

    public void sendSmallHornMsg(string _content) {
        if(_m_lSessionId < 0) {
            return;
        }
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_026_ChatOp.make_004_ReqPushMsg(_m_lSessionId, _content));
    }

    public void sendBigHornMsg(string _content) {
        if(_m_lSessionId < 0) {
            return;
        }
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_026_ChatOp.make_005_ReqPushBigHornMsg(_m_lSessionId, _content));
    }

    public void sendNewSessionIdx(int _newSessionIdx) {
        if(!WCGChatClientListener.instance.isEnable) {
            return;
        }

        // The change request carries the old index, which must be read before unsetSession resets
        // it to -1; the session is dropped right away and is set again only by a later
        // joinSession.
        int _oldSessionIdx = _m_iSessionIdx;
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_026_ChatOp.make_006_ReqChgSession(_oldSessionIdx, _newSessionIdx));
        unsetSession();
    }

    public void recSessionMsg(MCCGS2GC_002_002_NoticePushMsg _msg) {
        LANRARIAChatDataInfo _tmpCDataInfo = new LANRARIAChatDataInfo(_msg);

        //解析消息
        if(_tmpCDataInfo.msgFlag == EWCGChatMsgFlag.BIG_HORN) {
            // Big-horn messages go to their own store and event, and every other flag goes to the
            // session store; both routes still update the main chat preview.
            _m_mgrChatBigHornDataMgr.addMsg(_tmpCDataInfo);
            WinMsg.SendMsg(WinMsgType.ON_REC_CHAT_BIG_HORN, new object[]{_msg});
        } else {
            _m_mgrChatDataMgr.addMsg(_tmpCDataInfo);
            WinMsg.SendMsg(WinMsgType.ON_REC_CHAT_MSG, new object[]{_msg});
        }

        WCGGGUIWndMainChat.instance.setShowMsg(_tmpCDataInfo.name, _tmpCDataInfo.msgContent);
    }

    public void reqConnect() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_001_BasicOp.make_022_ReqChatConnectInfo());
    }

    public void reqJoinSession() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_001_BasicOp.make_023_ReqChatInfo());
    }

    public void unsetSession() {
        _m_lSessionId = -1;
        _m_iSessionIdx = -1;
        WinMsg.SendMsg(WinMsgType.ON_CHAT_DISCONNECT);
    }

    /// <summary>
    /// Unlike unsetSession, also empties both message stores; clear goes one step further and tells
    /// the chat client listener to quit.
    /// </summary>
    public void resetSession() {
        unsetSession();
        _m_mgrChatDataMgr.clearMsg();
        _m_mgrChatBigHornDataMgr.clearMsg();
    }

    public void clear() {
        resetSession();
        WCGChatClientListener.setQuit();
    }

    /// <summary>
    /// Builds the sender record from the chat uid and the local game UID, with the profile packed
    /// as extra info bytes.
    /// </summary>
    private Common_User _setChatUser() {
        Common_User _user = new Common_User();
        _user.setUid(WCGChatClientListener.instance.mccUid);
        _user.setGameUid(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID);

        // These are the fields LANRARIAChatDataInfo reads back with readPackage on receipt, so
        // both sides must stay in step.
        Common.MCC_Common_User_Extra _tmpInfo = new Common.MCC_Common_User_Extra();
        _tmpInfo.setName(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName);
        _tmpInfo.setIcon(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ICON]);
        _tmpInfo.setIconFrame(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ICON_BGK]);
        _tmpInfo.setLvl(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL]);
        _tmpInfo.setGrade(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.GRADES]);
        _tmpInfo.setStarhoner((int)(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.STARHONER]));
        _tmpInfo.setLegendscore(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEGENDSCORE]);

        _user.getExtraInfo().AddRange(_tmpInfo.makePackage());

        return _user;
    }

    private Common_Msg _setChatMsg(string _content, EWCGChatMsgType _msgType) {
        Common_Msg _msg = new Common_Msg();
        _msg.setSessionId(_m_lSessionId);
        _msg.setContent(_content);
        // The server time tag is divided by 1000 and truncated to int, so 5,250 becomes 5.
        _msg.setTimeTag((int)(WCGFpsAndPingMgr.instance.serverTimeTag / 1000));
        _msg.setSender(_setChatUser());
        _msg.setMsgType((int)_msgType);

        return _msg;
    }
}
