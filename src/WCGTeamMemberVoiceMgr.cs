/*
 * Keeps the local player's voice chat room in step with their team. createVoice registers for
 * speaker, microphone and player-state messages and for team events, then joins the room named
 * after the team id. Member-list changes rejoin, and disbanding calls quitVoice, which undoes all
 * of it. _joinVoice tracks the requested room apart from the joined room, so late or superseded
 * join results are dropped. setMicroOn and setSpeakerOn check a toggle and send it to the server.
 */
using UnityEngine;

public class WCGTeamMemberVoiceMgr : WCGSingleton<WCGTeamMemberVoiceMgr>
{
	/// <summary>
	/// _m_bIsInitYouMeSDK is set only when the latest join succeeds. _m_lTeamId is the joined room
	/// id or -1. _m_lEnteringTeamId is the latest requested id, starting at 0 until _clearAll sets
	/// it to -1. _m_bJoinVoice marks that listeners are registered.
	/// </summary>
	bool _m_bIsInitYouMeSDK = false;
	long _m_lTeamId = -1;
	long _m_lEnteringTeamId;//进入队伍的偿试
	bool _m_bJoinVoice = false;

	public WCGTeamMemberVoiceMgr ()
	{
		_m_lTeamId = -1;
		_m_bJoinVoice = false;
	}

	public bool isEnableVoice()
	{
		if(WCGSingleton<WCGTeamMemberMgr>.instance.TeamID == 0 || WCGSingleton<LANRARIAYouMeTalkMgr>.instance.isDisableVoice)
		{//teamID==0时，不可使用语音聊天
			return false;
		}
		return true;
	}

	void _clearAll()
	{
		_m_lTeamId = -1;
		_m_lEnteringTeamId = -1;
		_m_bJoinVoice = false;
		_m_bIsInitYouMeSDK = false;
	}
	
	//只是执行队伍的信息登录监听等
	public void createVoice()
	{
		// When voice is unavailable nothing is joined; once listeners are registered, a second call
		// only rejoins the current team instead of registering them twice.
		if (!isEnableVoice())
		{
			return;
		}
		if (_m_bJoinVoice)
		{
			_joinVoice(WCGSingleton<WCGTeamMemberMgr>.instance.TeamID);
			return;
		}
		_m_bJoinVoice = true;
		WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE,new BroadcastCallBack(_onPlayerSpeakerChg));
		WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE,new BroadcastCallBack(_onPlayerMicroChg));
		WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_STATE_CHANGE,new BroadcastCallBack(_onPlayerStateChg));
		WCGSingleton<WCGTeamMemberMgr>.instance.onTeamDisbanded += quitVoice;
		WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberListChg += _initVoice;
		_initVoice();
	}

	public void quitVoice()
	{
		if (!_m_bJoinVoice)
		{
			return;
		}
		_m_bJoinVoice = false;
		_m_bIsInitYouMeSDK = false;
		WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE,new BroadcastCallBack(_onPlayerSpeakerChg));
		WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE,new BroadcastCallBack(_onPlayerMicroChg));
		WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_STATE_CHANGE,new BroadcastCallBack(_onPlayerStateChg));
		// These -= removals match the += in createVoice because delegates for the same method on
		// the same object compare equal.
		WCGSingleton<WCGTeamMemberMgr>.instance.onTeamDisbanded -= quitVoice;
		WCGSingleton<WCGTeamMemberMgr>.instance.onTeamMemberListChg -= _initVoice;
		if (_m_lTeamId != -1)
		{
			WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(_m_lTeamId.ToString(),null);
			_m_lTeamId = -1;
		}
		// _clearAll also sets _m_lEnteringTeamId to -1, so a join still in flight counts as
		// superseded when it succeeds and leaves its room at once.
		_clearAll();
	}

	/// <summary>
	/// Example: when joined to 5, a call with 5 only redirects speech to that channel. A call with
	/// 7 leaves 5, records 7 as pending and requests the room. A repeat call with 7 before the
	/// answer returns without a second request.
	/// </summary>
	void _joinVoice(long _teamId)
	{
		if (_m_lTeamId==_teamId && _m_lEnteringTeamId==_teamId)
		{
			Debug.Log ("dev-----team-当前已经在该队伍语音里面");
			WCGSingleton<LANRARIAYouMeTalkMgr>.instance.SpeakToChannel (_m_lTeamId.ToString ());
			return;
		}
		if (_m_lTeamId != -1)
		{
			WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(_m_lTeamId.ToString(),null);
			_m_lTeamId = -1;
		}
		if (_m_lEnteringTeamId==_teamId)
		{
			return;
		}
		// The id is captured so the callback can compare it with whatever request is latest when
		// the answer arrives.
		long tmpTeamId = _teamId;
		_m_lEnteringTeamId = _teamId;
		WCGSingleton<LANRARIAYouMeTalkMgr>.instance.joinRoom(tmpTeamId.ToString(),(bool _isJoinSuc)=>
		                           {
			if (!_isJoinSuc)
			{
				// If this was the latest attempt, clearing the marker lets a later call retry the
				// same id, the server is told voice is off and the SDK is marked not ready. A
				// superseded attempt's failure is ignored.
				if (tmpTeamId == _m_lEnteringTeamId)
				{
					_m_lEnteringTeamId = -1;
					Debug.LogError("加入房间语音失败 " + "_m_lTeamId=" + _m_lTeamId);
					WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(false,false));
					_m_bIsInitYouMeSDK = false;
				}
				return;
			}
			else
			{
				if (tmpTeamId != _m_lEnteringTeamId)
				{
					//离开队伍了
					WCGSingleton<LANRARIAYouMeTalkMgr>.instance.quitRoomForRoomId(tmpTeamId.ToString(),null);
					return;
				}
				// Only a successful latest attempt sets the joined room and readiness, then
				// applies the player's stored speaker and microphone settings to the SDK.
				_m_bIsInitYouMeSDK = true;
				_m_lTeamId = _m_lEnteringTeamId;
				//设置语音会话状态
				WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
				WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);
				return;
			}
			
		},true);
	}

	void _initVoice()
	{
		_joinVoice(WCGSingleton<WCGTeamMemberMgr>.instance.TeamID);
	}

	void _onPlayerSpeakerChg(params object[] _objs)
	{
		WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setSpeakerMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn);
	}
	void _onPlayerMicroChg(params object[] _objs)
	{
		WCGSingleton<LANRARIAYouMeTalkMgr>.instance.setMicrophoneMute(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn);	
	}

	void _onPlayerStateChg(params object[] _objs)
	{
		//改变玩家状态
		if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state == EWCGUserClientState.IDLE)
		{
			if (WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID) == null)
			{
				quitVoice();
			}
		}
	}

	public void setMicroOn(bool isOn)
	{
		if (!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.checkPermession(true))
		{
			return;
		}
		// Before a successful join the setting is not sent; the permission tip is shown and a join
		// is retried instead.
		if(!_m_bIsInitYouMeSDK)
		{
			WCGSingleton<WCGYouMeTalkSDKMgr>.instance.setShowPermessionTip();
			_initVoice();
			return;
		}
		// The microphone cannot be turned on while the speaker is off. The request carries the new
		// microphone value together with the current speaker value.
		if(isOn && !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn){
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*donotopenmicbspeakerisoff"));
			return;
		}
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(isOn,WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn));
	}

	public void setSpeakerOn(bool isOn)
	{
		if (!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.checkPermession(true))
		{
			return;
		}
		if(!_m_bIsInitYouMeSDK)
		{
			WCGSingleton<WCGYouMeTalkSDKMgr>.instance.setShowPermessionTip();
			_initVoice();
			return;
		}
		// Mirrors setMicroOn: the speaker cannot be turned off while the microphone is on.
		if(!isOn && WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn){
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*donotcloseSpeakerbmicison"));
			return;
		}
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_019_ReqSetVoiceSetting(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsMicroOn,isOn));
	}
}
