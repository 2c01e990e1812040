/*
 * Keeps the local player in two voice channels for the custom room through LANRARIAYouMeTalkMgr.
 * One is a room channel named by HostID; the other is a camp channel built from "custombattle",
 * CampId and HostID. For example, CampId 2 and HostID 10001 give "10001" and "custombattle210001".
 * createCustomBattleTeamSuc subscribes to member-manager events and player messages, and each room
 * change recomputes both ids and rejoins. quitVoice undoes those subscriptions, leaves both
 * channels and resets all fields. Each channel keeps a joined id and a pending id, so join
 * callbacks for replaced requests can be detected. _m_bIsRoomSpeaker chooses which channel is
 * spoken to and which channel's callback applies the mute settings.
 */
using System;
using UnityEngine;

public class LANRARIACustomBattleVoiceMgr : WCGSingleton<LANRARIACustomBattleVoiceMgr> {
    /// <summary>
    /// Set only when the join of the active speaking channel succeeds. While it is false,
    /// setMicroOn and setSpeakerOn retry the join instead of sending settings.
    /// </summary>
    private bool _m_bIsInitYouMeSDK;
    /// <summary>
    /// Room channel id currently joined; empty when none.
    /// </summary>
    private string _m_sHouseId;
    /// <summary>
    /// Room channel id whose join was requested last. It stays set after a successful join and is
    /// cleared only by a failure or _clearAll.
    /// </summary>
    private string _m_sEnteringHouseId;
    private string _m_sTeamId;
    private string _m_sEnteringTeamId;
    /// <summary>
    /// Target ids, set at the start of each join attempt. They can therefore name a channel that
    /// has not been joined yet.
    /// </summary>
    private string _m_sCurBattleHouseId;
    private string _m_sCurBattleTeamId;
    /// <summary>
    /// True between subscribing in createCustomBattleTeamSuc and quitVoice. It guards both methods
    /// against repeated subscription and unsubscription.
    /// </summary>
    private bool _m_bIsJoinCustombattle;
    /// <summary>
    /// True when the room channel is the speaking channel and false when the camp channel is.
    /// </summary>
    private bool _m_bIsRoomSpeaker;

    public LANRARIACustomBattleVoiceMgr() {
        _m_sHouseId = string.Empty;
        _m_sEnteringHouseId = string.Empty;
        _m_sTeamId = string.Empty;
        _m_sEnteringTeamId = string.Empty;
        _m_sCurBattleHouseId = string.Empty;
        _m_sCurBattleTeamId = string.Empty;
        _m_bIsJoinCustombattle = false;
        _m_bIsRoomSpeaker = false;
    }

    public string houseId {
        get {
            return _m_sCurBattleHouseId;
        }
    }

    public string teamId {
        get {
            return _m_sCurBattleTeamId;
        }
    }

    public bool isEnableVoice() {
        // Voice is off when fewer than 2 members are in the room, when HostID is 0, or when the
        // SDK manager reports voice disabled. For example, a room with only the host returns
        // false.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamAmount < 2 || WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID == 0
            || WCGSingleton<LANRARIAYouMeTalkMgr>.instance.isDisableVoice)
            return false;

        return true;
    }

    /// <summary>
    /// Also resets _m_bIsInitYouMeSDK, which the constructor leaves at its default of false.
    /// </summary>
    private void _clearAll() {
        _m_sHouseId = string.Empty;
        _m_sEnteringHouseId = string.Empty;
        _m_sTeamId = string.Empty;
        _m_sEnteringTeamId = string.Empty;
        _m_sCurBattleHouseId = string.Empty;
        _m_sCurBattleTeamId = string.Empty;
        _m_bIsJoinCustombattle = false;
        _m_bIsRoomSpeaker = false;
        _m_bIsInitYouMeSDK = false;
    }

    /// <summary>
    /// 自定义队伍创建成功时，进入语音房间
    /// </summary>
    public void createCustomBattleTeamSuc() {
        // When already joined, the channels are joined again, but no events are subscribed. This
        // stops the handlers from being registered twice. When not joined and voice is
        // unavailable, nothing is joined.
        if (_m_bIsJoinCustombattle) {
            _joinCustomBattleVoice(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID.ToString(), string.Format("custombattle{0}{1}", WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.CampId, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID));
            return;
        }
        if (!isEnableVoice())
            return;

        // The flag is set before the subscriptions below, so a reentrant call takes the early
        // branch above.
        _m_bIsJoinCustombattle = true;

        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onCustomRoomInfoChg += _onCustomRoomInfoChg;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaderStateChg += _onCustomRoomInfoChg;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onExchangeSlot += _onCustomRoomInfoChg;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onRoomDisbanded += quitVoice;

        WCGGGUIWndQuickChat.instance.onChgChatType += chgChatType;

        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, _onPlayerSpeakerChg);
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, _onPlayerMicroChg);
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_STATE_CHANGE, _onPlayerStateChg);

        // Runs the first join right away instead of waiting for a room-change event.
        _onCustomRoomInfoChg();
    }

    private void _joinCustomBattleVoice(string _houseId, string _teamId) {
        _m_sCurBattleHouseId = _houseId;
        _m_sCurBattleTeamId = _teamId;

        _joinRoomVoice(_houseId);
        _joinTeamVoice(_teamId);
    }

    private void _joinRoomVoice(string _houseId) {
        // Joined and pending both equal the target means the channel is already settled. Only the
        // speaking channel is reselected, and only when the room channel is the speaker.
        if (_m_sHouseId.Equals(_houseId) && _m_sEnteringHouseId.Equals(_houseId)) {
            if (_m_bIsRoomSpeaker)
                WCGSingleton<LANRARIAYouMeTalkMgr>.instance.SpeakToChannel(_m_sHouseId);
            return;
        }

        // The previous channel is left before the new one is joined. Afterwards _m_sHouseId stays
        // empty until a join callback succeeds.
        if (!string.IsNullOrEmpty(_m_sHouseId)) {
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(_m_sHouseId);
            _m_sHouseId = string.Empty;
        }

        // A join for this id is already in flight, so the method waits for that callback rather
        // than sending a second request.
        if (_m_sEnteringHouseId.Equals(_houseId)) {
            return;
        }

        // Captures the requested id. The callback compares it with the current pending id to tell
        // whether this request is still the newest one.
        string tmpTeamId = _houseId;

        _m_sEnteringHouseId = _houseId;
        WCGSingleton<LANRARIAYouMeTalkMgr>.instance.joinRoom(_m_sEnteringHouseId, delegate(bool _isJoinSuc) {
            if (!_isJoinSuc) {
                // A failure for a stale request is ignored. For the newest request the pending id
                // is cleared and the error path below runs.
                if (!tmpTeamId.Equals(_m_sEnteringHouseId)) {
                    return;
                }
                _m_sEnteringHouseId = string.Empty;

                Debug.LogError("加入自定义房间语音失败 _m_lHouseId=" + _m_sHouseId + " _m_lTeamId=" + _m_sTeamId);
                // A failed join sends microphone off and speaker off to the server. The init flag
                // is cleared only when this channel is the speaking channel.
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(false, false));
                if (_m_bIsRoomSpeaker)
                    _m_bIsInitYouMeSDK = false;
        }else {
                if (!tmpTeamId.Equals(_m_sEnteringHouseId)) {
                    // The join succeeded after another id replaced it, so the channel just joined
                    // is left again. For example, a join for "100" that completes after HostID
                    // became "200" quits "100".
                    WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(tmpTeamId);
                    return;
                }

                _m_sHouseId = _m_sEnteringHouseId;
                if (_m_bIsRoomSpeaker) {
                    // The init flag and the mute state are handled only by the speaking channel's
                    // callback. The SDK receives the player's IsSpeakerOn and IsMicroOn values.
                    _m_bIsInitYouMeSDK = true;
                    WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
                    WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
                }
            }
        }, true, false);
    }

    private void _joinTeamVoice(string _teamId) {
        // This mirrors _joinRoomVoice with the speaker test reversed: the camp channel is spoken
        // to when _m_bIsRoomSpeaker is false.
        if (_m_sTeamId.Equals(_teamId) && _m_sEnteringTeamId.Equals(_teamId)) {
            if (!_m_bIsRoomSpeaker)
                WCGSingleton<LANRARIAYouMeTalkMgr>.instance.SpeakToChannel(_m_sTeamId);
            return;
        }

        if (!string.IsNullOrEmpty(_m_sTeamId)) {
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(_m_sTeamId);
            _m_sTeamId = string.Empty;
        }

        if (_m_sEnteringTeamId.Equals(_teamId)) {
            return;
        }

        string tmpTeamId = _teamId;

        _m_sEnteringTeamId = _teamId;
        WCGSingleton<LANRARIAYouMeTalkMgr>.instance.joinRoom(_m_sEnteringTeamId, delegate(bool _isJoinSuc) {
            if (!_isJoinSuc) {
                if (!tmpTeamId.Equals(_m_sEnteringTeamId)) {
                    return;
                }
                _m_sEnteringTeamId = string.Empty;

                Debug.LogError("加入自定义房间语音失败 _m_lHouseId=" + _m_sHouseId + " _m_lTeamId=" + _m_sTeamId);
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(false, false));
                if (!_m_bIsRoomSpeaker)
                    _m_bIsInitYouMeSDK = false;
        }else {
                if (!tmpTeamId.Equals(_m_sEnteringTeamId)) {
                    WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(tmpTeamId);
                    return;
                }

                _m_sTeamId = _m_sEnteringTeamId;
                if (!_m_bIsRoomSpeaker) {
                    _m_bIsInitYouMeSDK = true;
                    WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
                    WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
                }
            }
        }, true, false);
    }

    /// <summary>
    /// 切换当前讲话通道
    /// </summary>
    /// <param name="_type">EWCGChatType.ROOM=加入阵营frequency，EWCGChatType.TEAM=加入战队frequency</param>
    private void chgChatType(EWCGChatType _type) {
        // The speaker flag is set before the join. If the channel is already settled, the join
        // call only redirects speech via SpeakToChannel.
        if (_type == EWCGChatType.ROOM) {
            _m_bIsRoomSpeaker = true;
            _joinRoomVoice(_m_sCurBattleHouseId);
        }else {
            _m_bIsRoomSpeaker = false;
            _joinTeamVoice(_m_sCurBattleTeamId);
        }
    }

    /// <summary>
    /// 退出当前语音室
    /// </summary>
    public void quitVoice() {
        // The guard makes later calls harmless. This method can be reached from onRoomDisbanded,
        // from a player state change and directly.
        if (!_m_bIsJoinCustombattle)
            return;

        _m_bIsJoinCustombattle = false;
        _m_bIsInitYouMeSDK = false;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onCustomRoomInfoChg -= _onCustomRoomInfoChg;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaderStateChg -= _onCustomRoomInfoChg;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onExchangeSlot -= _onCustomRoomInfoChg;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onRoomDisbanded -= quitVoice;

        WCGGGUIWndQuickChat.instance.onChgChatType -= chgChatType;

        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, _onPlayerSpeakerChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, _onPlayerMicroChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_STATE_CHANGE, _onPlayerStateChg);
        
        // Leaves the target ids exposed by houseId and teamId, not the joined ids. _clearAll then
        // empties all ids.
        if (!string.IsNullOrEmpty(houseId))
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(houseId);

        if (!string.IsNullOrEmpty(teamId))
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(teamId);
        
        _clearAll();
    }

    private void _onCustomRoomInfoChg() {
        // Recomputes both channel ids from the current host and this player's camp. A host change
        // or a camp swap therefore moves the player to new channels.
        _joinCustomBattleVoice(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID.ToString(), string.Format("custombattle{0}{1}", WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.CampId, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.HostID));
    }
    
    private void _onPlayerSpeakerChg(object[] _objs) {
        WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
    }
    
    private void _onPlayerMicroChg(object[] _objs) {
        WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
    }

    private void _onPlayerStateChg(object[] _objs) {
        // Any player state other than CONFIRMING ends custom-room voice.
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.CONFIRMING)
            quitVoice();
    }

    public void setMicroOn(bool isOn) {
        // Stops when the talk manager's permission check fails.
        if (!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.checkPermession(true))
            return;

        // While the speaking channel has not joined, the tap shows the permission tip and retries
        // the join. No setting is sent.
        if (!_m_bIsInitYouMeSDK) {
            WCGSingleton<WCGYouMeTalkSDKMgr>.instance.setShowPermessionTip();
            _onCustomRoomInfoChg();
            return;
        }
        
        // Turning the microphone on while the speaker is off is refused with a tip. setSpeakerOn
        // refuses the reverse case, so these two methods never leave the microphone on with the
        // speaker off.
        if (isOn && !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn) {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*donotopenmicbspeakerisoff"));
            return;
        }

        // Only the server request is sent here. The SDK mute is reapplied when the player's
        // setting changes, through _onPlayerMicroChg and _onPlayerSpeakerChg.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(isOn, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn));
    }

    public void setSpeakerOn(bool isOn) {
        if (!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.checkPermession(true))
            return;

        if (!_m_bIsInitYouMeSDK) {
            WCGSingleton<WCGYouMeTalkSDKMgr>.instance.setShowPermessionTip();
            _onCustomRoomInfoChg();
            return;
        }
        
        // Turning the speaker off while the microphone is on is refused, so the microphone has to
        // be turned off first.
        if (!isOn && WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn) {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*donotcloseSpeakerbmicison"));
            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn, isOn));
    }
}
