using UnityEngine;
using Common;

public class WCGPlayerMgr : WCGSingleton<WCGPlayerMgr> {

	/// <summary>
	/// The player info.
	/// </summary>
	public WCGPlayerInfo playerInfo;

	/// <summary>
	/// The item notice mgr.
	/// </summary>
	private WCGPlayerGetItemNoticeMgr _m_nmGetItemNoticeMgr;

	/// <summary>
	/// The rm.
	/// </summary>
	private System.Random rm = new System.Random();

	/// <summary>
	/// Initializes a new instance of the <see cref="WCGPlayerMgr"/> class.
	/// </summary>
	public WCGPlayerMgr() {
		playerInfo = new WCGPlayerInfo();
		_m_nmGetItemNoticeMgr = new WCGPlayerGetItemNoticeMgr();
	}

	/// <summary>
	/// Gets the item notice mgr.
	/// </summary>
	/// <value>The item notice mgr.</value>
	public WCGPlayerGetItemNoticeMgr getItemNoticeMgr {get{return _m_nmGetItemNoticeMgr;}}

	/// <summary>
	/// Reqs the rename.
	/// </summary>
	/// <param name="_newName">_new name.</param>
	public void RequestRename(string _newName) {
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_004_ReqRename(_newName));
	}

	/// <summary>
	/// Reqs the new icon.
	/// </summary>
	/// <param name="_iconID">_icon identifier.</param>
	public void RequestChangeIcon(long _iconID) {
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_011_ReqChangeIcon(_iconID));
	}

	/// <summary>
	/// Sets the name of the player.
	/// </summary>
	/// <param name="_name">_name.</param>
	public void setPlayerName(string _name) {
		if (playerInfo != null && playerInfo.setPlayerName(_name)) {
			WinMsg.SendMsg(WinMsgType.ON_PLAYER_NAME_CHANGE, playerInfo);
		}
	}

	/// <summary>
	/// The change message is sent only when playerInfo reports that the state actually changed.
	/// </summary>
	public void setPlayerSpeakerState(bool _isOn) {
		if (playerInfo != null && playerInfo.setSpeakerState(_isOn)) {
			WinMsg.SendMsg(WinMsgType.ON_PLAYER_SPEAKER_CHANGE, playerInfo);
		}
	}

	public void setPlayerMaicroState(bool _isOn) {
		if (playerInfo != null && playerInfo.setMicroState(_isOn)) {
			WinMsg.SendMsg(WinMsgType.ON_PLAYER_MICRO_CHANGE, playerInfo);
		}
	}

	/// <summary>
	/// Determines whether this instance is player self the specified _uiId.
	/// </summary>
	/// <returns><c>true</c> if this instance is player self the specified _uiId; otherwise, <c>false</c>.</returns>
	/// <param name="_uiId">If set to <c>true</c> _ui identifier.</param>
	public bool isPlayerSelf(long _uiId) {
		// A missing playerInfo never matches any id.
		return playerInfo == null ? false : playerInfo.UID == _uiId;
	}

	/// <summary>
	/// Determines whether this instance is player self platform the specified _type.
	/// </summary>
	/// <returns><c>true</c> if this instance is player self platform the specified _type; otherwise, <c>false</c>.</returns>
	/// <param name="_type">If set to <c>true</c> _type.</param>
	public bool isPlayerSelfPlatform(EWCGAppLoginPlatformType _type) {
		return playerInfo == null ? false : playerInfo.appLoginPlatFormType == _type;
	}

	/// <summary>
	/// Reqs all player icon.
	/// </summary>
	public void reqAllPlayerIcon() {
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_010_ReqQueryOwnedIcons());
	}

	/// <summary>
	/// Gets the random name.
	/// </summary>
	/// <returns>The random name.</returns>
	public string getRandomName() {
		// Returns null when the name table is empty, since rm.Next(0) would give 0 and indexing
		// would throw.
		if (WCGSingleton<WCGRefCoreMgr>.instance.playerNameMap.refList.Count == 0) return null;

		// Two separate random rows are used, so the object part and the subject part usually come
		// from different entries.
		return WCGSingleton<WCGRefCoreMgr>.instance.playerNameMap.refList[rm.Next(WCGSingleton<WCGRefCoreMgr>.instance.playerNameMap.refList.Count)].objectStr + WCGSingleton<WCGRefCoreMgr>.instance.playerNameMap.refList[rm.Next(WCGSingleton<WCGRefCoreMgr>.instance.playerNameMap.refList.Count)].subjectStr;
	}

	/// <summary>
	/// Updates the player param.
	/// </summary>
	/// <param name="_index">_index.</param>
	/// <param name="_param">_param.</param>
	public void updatePlayerparam(int _index, long _param) {
		if (playerInfo != null) {
			playerInfo.updatePlayerParam(_index, _param);
			WinMsg.SendMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, playerInfo, _index, _param);
		}
	}

	/// <summary>
	/// Setups the state of the player.
	/// </summary>
	/// <param name="_userState">_user state.</param>
	/// <param name="_stateTime">_state time.</param>
	public bool setPlayerState(EWCGUserState _userState, long _stateTime) {
		// Both user-state and team-state changes raise ON_PLAYER_STATE_CHANGE, which the voice
		// manager uses to decide whether to quit voice.
		if (playerInfo != null && playerInfo.resetUserState(_userState, _stateTime)) {
			WinMsg.SendMsg(WinMsgType.ON_PLAYER_STATE_CHANGE, playerInfo);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Setups the team state of the player.
	/// </summary>
	/// <param name="_userState">_user state.</param>
	/// <param name="_stateTime">_state time.</param>
	public bool setPlayerTeamState(EWCGUserTeamState _userState, long _stateTime) {
		if (playerInfo != null && playerInfo.resetUserTeamState(_userState, _stateTime)) {
			WinMsg.SendMsg(WinMsgType.ON_PLAYER_STATE_CHANGE, playerInfo);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reqs the player info.
	/// </summary>
	public void reqPlayerInfo() {
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_003_ReqPlayerInfo());
	}

	/// <summary>
	/// Opens the player details on the player's own info.
	/// </summary>
	public void showPlayerInfoDetail() {
		_ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.showSelf();
	}

	/// <summary>
	/// Checks the enable match.
	/// </summary>
	/// <returns><c>true</c>, if enable match was checked, <c>false</c> otherwise.</returns>
	public bool checkEnableMatch() {
		// A missing playerInfo shows the tip yet still returns true, so the match is not blocked.
		if (playerInfo == null) {
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*not_find_player_data_cant_not_match")); // 未找到玩家数据,不允许匹配
			return true;
		}
		if (playerInfo.IsBeForbid) {
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueForbidMatchNode());
			return false;
		}
		return true;
	}

	/// <summary>
	/// Gets the remaining time the player is forbidden to match.
	/// </summary>
	/// <returns>The remaining forbid time.</returns>
	public long forbidTime() {
		if (playerInfo == null) {
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*not_find_player_data_cant_not_match")); // 未找到玩家数据,不允许匹配
			// With no player data, the remaining forbid time is reported as the largest possible
			// value.
			return long.MaxValue;
		}

		return playerInfo.ForbidLedderLefttime;
	}

	/// <summary>
	/// Returns null when no reward applies: already claimed for this version, the running client is
	/// not newer than the last claimed version, or the server's version differs from the running
	/// client.
	/// </summary>
	public WCGVersionUpRewardRefObj calNewVersionReward(long _newClientVersion){
		// A missing LAST_TAKE_VERSION reads as 0.
		long _last_version = playerInfo[EWCGPlayerParam.LAST_TAKE_VERSION];
		int _clientVersion = WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo.clientVersion;

		//钩子:返回空表明离开奖励无效
		if (_newClientVersion == _last_version) return null;//已领取
		if (_clientVersion <= _last_version) return null;//无需领取
		if (_clientVersion != _newClientVersion) return null;//不是最新版本

		WCGVersionUpRewardRefObj _ver_reward_ref = null;
		WCGVersionUpRewardRefObj _ret_ref = null;
		//区间判断:返回
		var _list = WCGSingleton<WCGRefCoreMgr>.instance.VersionUpRewardList;
		for (int i = 0; i < _list.Count; ++i) {
			_ver_reward_ref = _list [i];

			//钩子1:资源表不正确，数据项无效
			if (_ver_reward_ref == null) continue;

			//钩子2:该版本发放到过
			if (_newClientVersion/_ver_reward_ref.div_num != _last_version/_ver_reward_ref.div_num) {
				//钩子3，重复发放最大档
				if (_ret_ref == null) {
					_ret_ref = _ver_reward_ref;
				}else if (_ret_ref.div_num < _ver_reward_ref.div_num) {
					_ret_ref = _ver_reward_ref;
				}else{
				//重复发放数据无效
				}
			}
		}

		return _ret_ref;
	}

	/// <summary>
	/// Discard this instance.
	/// </summary>
	public void discard() {
		// playerInfo is replaced, not set to null, so the null checks elsewhere still see an
		// object after discard.
		playerInfo = new WCGPlayerInfo();
		_m_nmGetItemNoticeMgr.clearData();
	}
}
