/*
 * Keeps the local player in a team voice room during a match. createVoice registers handlers for
 * speaker, microphone and player-state events, then joins the room named by the match's group id;
 * quitVoice undoes both. The joined room and the room last requested are tracked separately, so a
 * late join result for a replaced room can be thrown away. Microphone and speaker toggles are sent
 * to the server as requests, and the SDK mute settings follow the player-info change events.
 */
using UnityEngine;
using System;

/// <summary>
/// Manages Voice Chat
/// </summary>
public class WCGMatchVoiceMgr : WCGSingleton<WCGMatchVoiceMgr> {
	/// <summary>
	/// True only after a join for the awaited room has succeeded; while it is false, the toggles
	/// retry the join instead of sending a request.
	/// </summary>
	private bool _m_bIsInitYouMeSDK;
	/// <summary>
	/// Room currently joined, or empty when there is none.
	/// </summary>
	private string _m_sTeamId;
	/// <summary>
	/// Room of the latest join request. It is kept after success, so a repeated join for the same
	/// room only switches the speaking channel.
	/// </summary>
	private string _m_sEnteringTeamId;
	/// <summary>
	/// Set while the three message handlers are registered, so each handler is registered once and
	/// removed once.
	/// </summary>
	private bool _m_bJoinVoice;

	public WCGMatchVoiceMgr() {
		_m_sTeamId = string.Empty;
		_m_sEnteringTeamId = string.Empty;
		_m_bJoinVoice = false;
		_m_bIsInitYouMeSDK = false;
	}

	/// <summary>
	/// Voice needs at least two players in the local player's camp, and voice must not be disabled
	/// in the talk manager.
	/// </summary>
	public bool isEnableVoice() {
		if (WCGSingleton<WCGMatchMgr>.instance.selfCamp == null
		    || WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList == null
		    || WCGSingleton<WCGMatchMgr>.instance.selfCamp.playerList.Count < 2
		    || WCGSingleton<LANRARIAYouMeTalkMgr>.instance.isDisableVoice) {
			return false;
		}
		return true;
	}
	private void _clearAll() {
		_m_sTeamId = string.Empty;
		_m_sEnteringTeamId = string.Empty;
		_m_bJoinVoice = false;
		_m_bIsInitYouMeSDK = false;
	}

	public void createVoice(){
		// When already joined, this only re-runs the join for the current group, so message
		// handlers are never registered twice; when not joined and voice is unavailable, nothing
		// is joined.
		if (_m_bJoinVoice) {
			_joinVoice(WCGSingleton<WCGMatchMgr>.instance.groupId);
			return;
		}
		if (!isEnableVoice()) return;
		_m_bJoinVoice = true;
		WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, _onPlayerSpeakerChg);
		WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, _onPlayerMicroChg);
		WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_STATE_CHANGE, _onPlayerStateChg);

		_initVoice();
	}

	public void quitVoice() {

		// Does nothing unless createVoice registered the handlers; it leaves the joined room
		// before _clearAll resets both ids.
		if (!_m_bJoinVoice) return;
		_m_bJoinVoice = false;
		_m_bIsInitYouMeSDK = false;
		WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, _onPlayerSpeakerChg);
		WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, _onPlayerMicroChg);
		WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_STATE_CHANGE, _onPlayerStateChg);
		if (!string.IsNullOrEmpty(_m_sTeamId)) {
			WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(_m_sTeamId, null);
			_m_sTeamId = string.Empty;
		}
		_clearAll();
	}
	
	private void _onJoinVoiceCallBack(bool _isJoinSuc) {
		if (!_isJoinSuc) {
			WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(false, false));   
			_m_bIsInitYouMeSDK = false;
			return;
		}else{
			_m_sTeamId = _m_sEnteringTeamId;
			_m_bIsInitYouMeSDK = true;
			WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
			WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
		}
	}
	/// <summary>
	/// With nothing joined and a join for "A" pending, a second call for "A" skips both the channel
	/// switch and the quit, then returns at the pending check, so no second join is sent. A call
	/// for "B" instead replaces the pending id, and the later result for "A" is dropped.
	/// </summary>
	private void _joinVoice(string _teamId) {
		if (_m_sTeamId.Equals(_teamId) && _m_sEnteringTeamId.Equals(_teamId)) {
			WCGSingleton<LANRARIAYouMeTalkMgr>.instance.SpeakToChannel(_m_sTeamId);
			return;
		}
        if (!string.IsNullOrEmpty(_m_sTeamId))
        {
            WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(_m_sTeamId, null);
            _m_sTeamId = string.Empty;
        }
		if (_m_sEnteringTeamId.Equals(_teamId)) { return; }
		string tmpTeamId = _teamId;
		_m_sEnteringTeamId = _teamId;
		WCGSingleton<LANRARIAYouMeTalkMgr>.instance.joinRoom(tmpTeamId, (bool _isJoinSuc) => {
			if (!_isJoinSuc) {
				// A failure of a superseded join is ignored; for the room still awaited the pending
				// id is cleared so a later call can retry, and voice is reset on the server.
				if (!tmpTeamId.Equals(_m_sEnteringTeamId)) {
					return;
				}
				_m_sEnteringTeamId = string.Empty;
				WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(false, false));
			 	_m_bIsInitYouMeSDK = false;
				return;
			}
			else {
				// The room was joined, but a newer request has replaced it, so the room is left at
				// once.
				if (!tmpTeamId.Equals(_m_sEnteringTeamId)) {
					WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(tmpTeamId, null);
					return;
				}
				_m_bIsInitYouMeSDK = true;
				_m_sTeamId = _m_sEnteringTeamId;
				// Applies the player's stored speaker and microphone flags to the SDK once the
				// room is joined.
				WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
				WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
			}
		}, true, false);
	}

	private void _initVoice() {
		_joinVoice(WCGSingleton<WCGMatchMgr>.instance.groupId);
	}

	private void _onPlayerSpeakerChg(object[] _objs) {
		WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
	}

	private void _onPlayerMicroChg(object[] _objs) {
		WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
	}

	private void _onPlayerStateChg(object[] _objs) {
		// Any client state other than CONFIRMING ends voice, which also unregisters this handler.
		if(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.CONFIRMING) {
			quitVoice();
		}
	}

	/// <summary>
	/// Sets the Microphone on.
	/// </summary>
	/// <param name="isOn">If set to <c>true</c> is on.</param>
	public void setMicroOn(bool isOn) {
		if (!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.checkPermession(true)) return;
		// Until a join has succeeded, nothing is sent to the server; the permission tip is set and
		// the join is retried.
		if (!_m_bIsInitYouMeSDK) {
			WCGSingleton<WCGYouMeTalkSDKMgr>.instance.setShowPermessionTip();
			_initVoice();
			return;
		}
		// The microphone may only go on while the speaker is on.
		if (isOn && !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn) {
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*donotopenmicbspeakerisoff")); // 请先打开扬声器，再打开麦克风
			return;
		}
		// Sends the new microphone flag together with the current speaker flag. The SDK mute
		// changes only through _onPlayerMicroChg, when ON_PLAYER_MICRO_CHANGE is raised.
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(isOn, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn));
	}
	
	/// <summary>
	/// Sets the Speaker on.
	/// </summary>
	/// <param name="isOn">If set to <c>true</c> is on.</param>
	public void setSpeakerOn(bool isOn) {
		if (!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.checkPermession(true)) return;
		if (!_m_bIsInitYouMeSDK) {
			WCGSingleton<WCGYouMeTalkSDKMgr>.instance.setShowPermessionTip();
			_initVoice();
			return;
		}
		// The speaker may not go off while the microphone is on, the mirror of the rule in
		// setMicroOn.
		if (!isOn && WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn) {
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*donotcloseSpeakerbmicison")); // 请先关闭麦克风，再关闭扬声器

			return;
		}
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn, isOn));
	}


}
