/*
 * Manages the team voice room for a battle. createVoice joins the room named by the preparation
 * scene's groupId when voice is enabled and registers handlers that pass the player's speaker and
 * microphone flags to the talk manager; quitVoice undoes all of this. _joinVoice tracks the room
 * being joined in _m_sEnteringTeamId and the room confirmed by the join callback in _m_sTeamId, so
 * a late callback for a replaced room can be dropped. setMicroOn and setSpeakerOn send voice
 * settings to the server once a room is joined, or retry the join first.
 */
using UnityEngine;
using ZALSALIO;
using Common;
using System;

public class WCGBattleVoiceMgr : WCGSingleton<WCGBattleVoiceMgr>
{

    /// <summary>
    /// Set to true only by a successful join of the latest room; setMicroOn and setSpeakerOn check
    /// it before sending anything.
    /// </summary>
    bool _m_bIsInitYouMeSDK;
    string _m_sTeamId;
    string _m_sEnteringTeamId;
    bool _m_bJoinVoice;
    public WCGBattleVoiceMgr()
    {
        _m_sTeamId = string.Empty;
        _m_sEnteringTeamId = string.Empty;
        _m_bJoinVoice = false;
        _m_bIsInitYouMeSDK = false;
    }

    public string teamId { get { return _m_sTeamId; } }

    // True 开启语音
    public bool isEnableVoice()
    {

        // Voice needs at least two players in the own camp, so a solo player never joins a room.
        if (WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.selfCamp.playerList.Count < 2 ||
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.isDisableVoice)
            return false;
        return true;
    }
    private void _clearAll()
    {
        _m_sTeamId = string.Empty;
        _m_sEnteringTeamId = string.Empty;
        _m_bJoinVoice = false;
        _m_bIsInitYouMeSDK = false;
    }
    /// <summary>
    /// Handlers are registered only on the first call that actually enables voice. When voice is
    /// already joined, this goes straight to _joinVoice without registering; when not joined and
    /// disabled, it does nothing.
    /// </summary>
    public void createVoice()
    {
        if (_m_bJoinVoice)
        {
            _joinVoice(WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.groupId);
            return;
        }
        if (!isEnableVoice())
            return;
        _m_bJoinVoice = true;
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, _onPlayerSpeakerChg);
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, _onPlayerMicroChg);
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_STATE_CHANGE, _onPlayerStateChg);
        _initVoice();
    }

    /// <summary>
    /// Unregisters the same three handlers that createVoice registered, then leaves the room (also
    /// one that createVoice joined without them) and resets all state.
    /// </summary>
    public void quitVoice()
    {
        if (!_m_bJoinVoice && string.IsNullOrEmpty(_m_sTeamId))
            return;
        _m_bJoinVoice = false;
        _m_bIsInitYouMeSDK = false;
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, _onPlayerSpeakerChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, _onPlayerMicroChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_STATE_CHANGE, _onPlayerStateChg);
        if (!string.IsNullOrEmpty(_m_sTeamId))
        {
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(_m_sTeamId, null);
            _m_sTeamId = string.Empty;
        }
        //退出战斗清空整个 对象
        _clearAll();
    }

    //====================private
    private void _joinVoice(string _teamId)
    {
        // Already confirmed in this room with no other join pending, so speech is just routed to
        // it.
        if (_m_sTeamId.Equals(_teamId) && _m_sEnteringTeamId.Equals(_teamId))
        {
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.SpeakToChannel(_m_sTeamId);
            return;
        }

        // Leaves the currently confirmed room before switching to another one.
        if (!string.IsNullOrEmpty(_m_sTeamId))
        {
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(_m_sTeamId, null);
            _m_sTeamId = string.Empty;
        }

        // A join for this id is already in flight, so its callback is awaited instead of joining
        // twice; a different confirmed room has already been left above.
        if (_m_sEnteringTeamId.Equals(_teamId))
            return;
        // The captured id lets the callback tell whether its request is still the latest one.
        string tmpTeamId = _teamId;
        _m_sEnteringTeamId = _teamId;
        WCGSingleton<LANRARIAYouMeTalkMgr>.instance.joinRoom(tmpTeamId, (_isJoinSuc) =>
        {
            if (!_isJoinSuc)
            {
                // A failed join for the latest request clears the pending id, so a later call
                // can retry; a failure for an older request is ignored.
                if (tmpTeamId.Equals(_m_sEnteringTeamId))
                {
                    _m_sEnteringTeamId = string.Empty;
                    // After a failed join the server is told that both microphone and speaker are
                    // off.
                    WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(false, false));
                    _m_bIsInitYouMeSDK = false;
                }
            }
            else
            {
                // A success for a replaced request leaves that room at once, so only the latest
                // room is kept.
                if (!tmpTeamId.Equals(_m_sEnteringTeamId))
                {
                    WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(tmpTeamId, null);
                    return;
                }
                _m_sTeamId = _m_sEnteringTeamId;
                _m_bIsInitYouMeSDK = true;
                // Passes the player's IsSpeakerOn and IsMicroOn flags to setSpeakerMute and
                // setMicrophoneMute, just as the change handlers below do.
                WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
                WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
            }
        }, true, false);
    }

    private void _initVoice()
    {
        _joinVoice(WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.groupId);
    }
    private void _onPlayerSpeakerChg(object[] _objs)
    {
        WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
    }
    private void _onPlayerMicroChg(object[] _objs)
    {
        WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
    }

    private void _onPlayerStateChg(object[] _objs)
    {
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.BATTLE)
        {
        }
    }

    /// <summary>
    /// Does nothing without permission. Before a room is joined it only shows the permission tip
    /// and retries the join, and this request is dropped. Turning the microphone on while the
    /// speaker is off is refused with a tip; otherwise the server gets the new microphone value
    /// with the current speaker value.
    /// </summary>
    public void setMicroOn(bool isOn)
    {
        if (!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.checkPermession(true))
            return;
        //设置的时候才查
        if (!_m_bIsInitYouMeSDK)
        {
            WCGSingleton<WCGYouMeTalkSDKMgr>.instance.setShowPermessionTip();
            _initVoice();
            return;
        }
        {
            if (isOn && !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*donotopenmicbspeakerisoff"));
                return;
            }
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(isOn, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn));
        }
    }
    /// <summary>
    /// Mirrors setMicroOn: turning the speaker off while the microphone is on is refused with a
    /// tip. Otherwise the current microphone value is sent with the new speaker value.
    /// </summary>
    public void setSpeakerOn(bool isOn)
    {
        if (!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.checkPermession(true))
            return;
        //设置的时候才查
        if (!_m_bIsInitYouMeSDK)
        {
            WCGSingleton<WCGYouMeTalkSDKMgr>.instance.setShowPermessionTip();
            _initVoice();
            return;
        }
        {
            if (!isOn && WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn)
            {
                WCGGGUIWndBattleTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*donotcloseSpeakerbmicison"));
                return;
            }
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn, isOn));
        }
    }
}
