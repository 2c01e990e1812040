/*
 * Stores chat messages for one session: LANRARIAChatDataInfo turns a pushed server message or a
 * local system line into display fields, and LANRARIAChatDataMgr keeps the most recent ones in a
 * fixed-size ring. A pushed message is parsed once in its constructor, where the sender UID is
 * compared with the local player's. For the local player, the profile properties read live player
 * values instead of stored copies. Voice messages start unread until playAudio, which plays a
 * local file or downloads one first. The ring's capacity is read from configuration once, at
 * construction.
 */
using System;
using System.Collections.Generic;
using GC2GS.p002_MsgOp;
using GS2GC.p002_MsgOp;

public class LANRARIAChatDataInfo {
    private EWCGChatMsgType _m_eMsgType;
    private EWCGChatMsgFlag _m_eMsgFlag;
    private string _m_sContent;
    private int _m_iTimeTag;

    // 自己和其他用户才有的信息
    private long _m_lGameUid;
    private string _m_sName;
    private long _m_lIcon;
    private long _m_lIconBgk;
    private long _m_lLvl;
    private long _m_lGrade;
    private int _m_iStarhoner;
    private long _m_lLegendscore;

    // 语音消息信息
    private WCGVoiceMsg _m_objVoiceMsg;
    private bool _m_bIsSelf;
    private bool _m_bIsReaded;

    /// <summary>
    /// Builds a local message, such as the system line joinSession adds; the sender fields keep
    /// their defaults, so isSelf and isReaded are false, the time is 0 and name returns null.
    /// </summary>
    public LANRARIAChatDataInfo(EWCGChatMsgType _msgType, EWCGChatMsgFlag _msgFlag, string _content) {
        _m_eMsgType = _msgType;
        _m_eMsgFlag = _msgFlag;
        _m_sContent = _content;
    }

    public LANRARIAChatDataInfo(MCCGS2GC_002_002_NoticePushMsg _msg) {
        _m_lGameUid = _msg.getMsg().getSender().getGameUid();
        _m_iTimeTag = _msg.getMsg().getTimeTag();
        _m_eMsgFlag = (EWCGChatMsgFlag)_msg.getMsg().getFlag();
        _m_eMsgType = (EWCGChatMsgType)_msg.getMsg().getMsgType();

        // TEXT is marked read at once; VOICE parses the content as voice JSON, keeps its
        // transcript text when parsing succeeds and starts unread; any other type leaves the
        // content unset and unread.
        switch (_m_eMsgType) {
            case EWCGChatMsgType.TEXT: {
                _m_sContent = _msg.getMsg().getContent();
                _m_bIsReaded = true;
                break;
            }
            case EWCGChatMsgType.VOICE: {
                _m_objVoiceMsg = WCGVoiceMsg.analyzeVoiceJsonData(_msg.getMsg().getContent());
                if (_m_objVoiceMsg != null) {
                    _m_sContent = _m_objVoiceMsg.text;
                }
                _m_bIsReaded = false;
                break;
            }
        }

        _m_bIsSelf = true;
        // Only other players' profile fields are decoded from the packed extra info; for the local
        // player they stay unset because the properties below read them live.
        if (_m_lGameUid != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID) {
            _m_bIsSelf = false;
            if (_msg.getMsg().getSender().getExtraInfo() != null) {
                Common.MCC_Common_User_Extra _tmpInfo = new Common.MCC_Common_User_Extra();
                _tmpInfo.readPackage(_msg.getMsg().getSender().getExtraInfo().ToArray());

                _m_sName = _tmpInfo.getName();
                _m_lIcon = _tmpInfo.getIcon();
                _m_lIconBgk = _tmpInfo.getIconFrame();
                _m_lLvl = _tmpInfo.getLvl();
                _m_lGrade = _tmpInfo.getGrade();
                _m_iStarhoner = _tmpInfo.getStarhoner();
                _m_lLegendscore = _tmpInfo.getLegendscore();
            }
        }

        WCGSingleton<WCGCharacterDetermineMgr>.instance.replaceIllegalCharacter(ref _m_sContent);


    }

    #region 属性
    public EWCGChatMsgFlag msgFlag {
        get {
            return _m_eMsgFlag;
        }
    }

    public string msgContent {
        get {
            return _m_sContent;
        }
    }

    public int msgTime {
        get {
            return _m_iTimeTag;
        }
    }

    public EWCGChatMsgType msgType {
        get {
            return _m_eMsgType;
        }
    }

    public long msgUid {
        get {
            return _m_lGameUid;
        }
    }

    public string name {
        get {
            return _m_bIsSelf ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName : _m_sName;
        }
    }

    public long icon {
        get {
            return _m_bIsSelf ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ICON] : _m_lIcon;
        }
    }

    public long iconBgk {
        get {
            return _m_bIsSelf ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ICON_BGK] : _m_lIconBgk;
        }
    }

    public long level {
        get {
            return _m_bIsSelf ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL] : _m_lLvl;
        }
    }

    public long grade {
        get {
            return _m_bIsSelf ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.GRADES] : _m_lGrade;
        }
    }

    public int starHoner {
        get {
            return _m_bIsSelf ? (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.STARHONER] : _m_iStarhoner;
        }
    }

    public long legendScore {
        get {
            return _m_bIsSelf ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEGENDSCORE] : _m_lLegendscore;
        }
    }

    public WCGVoiceMsg voiceMsg {
        get {
            return _m_objVoiceMsg;
        }
    }

    public bool isSelf {
        get {
            return _m_bIsSelf;
        }
    }

    public bool isReaded {
        get {
            return _m_bIsReaded;
        }
    }
    #endregion

    /// <summary>
    /// Marks the message read before checking its type, so calling it on a text or unparsed voice
    /// message still clears the unread state and plays nothing.
    /// </summary>
    public void playAudio() {
        if(!_m_bIsReaded) {
            _m_bIsReaded = true;
        }
        if(_m_eMsgType != EWCGChatMsgType.VOICE || _m_objVoiceMsg == null) {
            return;
        }
        // The sender's own recording plays from its local path when one is set; otherwise the file
        // is downloaded by url and id first, with a localized tip if the download fails.
        if(_m_bIsSelf && !String.IsNullOrEmpty(_m_objVoiceMsg.localPath)) {
            WCGSingleton<WCGYouMeIMMgr>.instance.playAudio(_m_objVoiceMsg.localPath,
                (bool isSuc) => {
                    _onPlayAudioResult(isSuc);
                }
            );
        } else {
            WCGSingleton<WCGYouMeIMMgr>.instance.downloadAudio(_m_objVoiceMsg.url, _m_objVoiceMsg.id, (bool isSuc, string savePath) => {
                if (!isSuc) {
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_audio_download_fail"));
                    return;
                }
                WCGSingleton<WCGYouMeIMMgr>.instance.playAudio(savePath, (bool isPlaySuc) => {
                    _onPlayAudioResult(isPlaySuc);
                });
            });
        }
    }

    private void _onPlayAudioResult(bool _isSuc) {
        if(!_isSuc) {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*play_audio_fail"));
        }
    }
}

/// <summary>
/// Fixed-size ring of the latest messages: _m_iEndIdx is the slot of the newest message and -1 when
/// empty, while _m_iStartIdx stays -1 until the ring first wraps and then marks the oldest slot.
/// </summary>
public class LANRARIAChatDataMgr {
    private List<LANRARIAChatDataInfo> _m_alMsgList;
    private int _m_iLimit;
    private int _m_iStartIdx;
    private int _m_iEndIdx;

    public LANRARIAChatDataMgr() {
        _m_alMsgList = new List<LANRARIAChatDataInfo>();
        _m_iLimit = WCGSingleton<WCGRefCoreMgr>.instance.general.max_session_msg_count;
        _m_iStartIdx = -1;
        _m_iEndIdx = -1;
    }

    public void addMsg(LANRARIAChatDataInfo _msgInfo) {
        // A configured limit below 1 disables storage, so every message is dropped and the store
        // stays empty.
        if(_m_iLimit < 1) {
            return;
        }

        if(_m_iEndIdx == -1) {                              //首条消息
            _m_iEndIdx = 0;
            _m_alMsgList.Add(_msgInfo);
        } else{
            _m_iEndIdx++;                                   //后序消息
            // Example with limit 3: after a, b, c the list is [a,b,c] with end 2 and start -1;
            // adding d wraps end to 0 and start to 1, giving [d,b,c], read in order b, c, d.
            if(_m_iEndIdx >= _m_iLimit) {                   //达到尾部
                _m_iEndIdx = 0;
                _m_iStartIdx = 1;
                _m_alMsgList[0] = _msgInfo;
            } else {
                if(_m_iStartIdx == -1) {
                    _m_alMsgList.Add(_msgInfo);
                } else {
                    _m_alMsgList[_m_iEndIdx] = _msgInfo;

                    // Once full, the oldest slot is the one just after the newest, wrapping to 0
                    // at the limit; continuing the example, e lands in slot 1 and start becomes 2,
                    // so the order is c, d, e.
                    _m_iStartIdx = _m_iEndIdx + 1;
                    if(_m_iStartIdx >= _m_iLimit) {
                        _m_iStartIdx = 0;
                    }
                }
            }
        }
    }

    public int msgCount() {
        if(_m_iEndIdx == -1) {
            return 0;
        }
        if(_m_iStartIdx == -1) {
            return _m_iEndIdx + 1;
        }
        return _m_iLimit;
    }

    public LANRARIAChatDataInfo msgContent(int _idx) {
        if(_m_iEndIdx == -1) {
            return null;
        }
        if(_idx >= _m_iLimit) {
            return null;
        }
        if(_m_iStartIdx == -1) {
            if(_idx > _m_iEndIdx){
                return null;
            }
            return _m_alMsgList[_idx];
        }

        // After wrapping, the index counted from the oldest message is offset by the start slot
        // and wrapped once; with start 2 and limit 3, index 1 maps to slot 0.
        int _tmpIdx = _m_iStartIdx + _idx;
        if(_tmpIdx >= _m_iLimit) {
            _tmpIdx -= _m_iLimit;
        }

        return _m_alMsgList[_tmpIdx];
    }

    public LANRARIAChatDataInfo getLastMsg() {
        if(_m_iEndIdx == -1) {
            return null;
        }
        return _m_alMsgList[_m_iEndIdx];
    }

    public void clearMsg() {
        _m_alMsgList.Clear();
        _m_iStartIdx = -1;
        _m_iEndIdx = -1;
    }
}
