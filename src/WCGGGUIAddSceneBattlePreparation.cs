/*
 * Builds the self and enemy camp rosters for the pre-battle screen and runs the start countdown.
 * Either setMatchCampData overload resolves the dungeon and map refs and splits players into
 * selfCamp and enemyCamp. The room-info overload matches players to camps through the dungeon's
 * group lists; the match-confirm overload groups them by CampId. setStartTime schedules a
 * WCGBattleTimeCountShowTask. That task checks the scene's operation serial before touching the
 * window, so any later enter, quit or reschedule makes earlier tasks do nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;
using ZALSALIO.p002_MatchOp;

/// <summary>
/// Players of one dungeon camp, gathered while parsing a room message, plus whether the local
/// player belongs to that camp.
/// </summary>
public class NormalRoomCampUserInfo
{
	private bool _m_bIsSelfCamp;				// 是否是玩家的阵营
	private List<ZALSALIO_002_010_NormalRoomUserInfo> _m_lCampUserInfoList = new List<ZALSALIO_002_010_NormalRoomUserInfo>();				// 这个阵营所有玩家信息

	public NormalRoomCampUserInfo(bool _isSelfCamp, int _campID)
	{
		_m_bIsSelfCamp = _isSelfCamp;
	}

	public List<ZALSALIO_002_010_NormalRoomUserInfo> CampUserInfoList
	{
		get { return _m_lCampUserInfoList; }
	}

	public bool IsSelfCamp
	{
		get { return _m_bIsSelfCamp; }
	}

	/// <summary>
	/// The list is created at field initialisation, so every info passed in, null included, is
	/// appended.
	/// </summary>
	public void additem(ZALSALIO_002_010_NormalRoomUserInfo _info)
	{
		if (_m_lCampUserInfoList != null)
		{
			_m_lCampUserInfoList.Add(_info);
		}
	}
}

public class WCGGGUIAddSceneBattlePreparation : _AWCGBasicAdditionUIScene
{
	/// <summary>
	/// Bumped on enter, quit, window init and each setStartTime. A countdown task only acts if the
	/// serial still equals the value it captured.
	/// </summary>
	private int 			_m_iOpSerialize;
	/// <summary>
	/// Unscaled game time in seconds at which the battle starts, set by setStartTime.
	/// </summary>
	private double			_m_dStartTime;
	/// <summary>
	/// How many seconds of countdown the window shows, at most 4, as computed in setStartTime.
	/// </summary>
	private int				_m_iShowTimeCount;

	private WCGMatchCampPlayerData _m_dSelfCamp;
	private WCGMatchCampPlayerData _m_dEnemyCamp;

	/// <summary>
	/// Stays empty unless the room-info overload finds the local player's group in a camp.
	/// </summary>
	private string			_m_sGroupId = string.Empty;

	public WCGGGUIAddSceneBattlePreparation()
		: base()
	{
		_m_iOpSerialize = 1;
		_m_dStartTime = Time.unscaledTime;
		_m_iShowTimeCount = 3;
	}

	public WCGMatchCampPlayerData selfCamp { get { return _m_dSelfCamp; } }
	public WCGMatchCampPlayerData enemyCamp { get { return _m_dEnemyCamp; } }

	private ZALSALIO_002_010_NormalRoomUserInfo tmpUserInfo;
	private WCGDungeonRefObj _m_wDungeonRefObj;
	private WCGMapRefObj _m_wMapRefObj;

	public WCGDungeonRefObj dungeonRefObj { get { return _m_wDungeonRefObj; } }
	public WCGMapRefObj mapRefObj { get { return _m_wMapRefObj; } }
	public string groupId { get { return _m_sGroupId; } }

	public bool isReconnection;
	/// <summary>
	/// The player is found by UID in the first pass. Then each dungeon camp collects every user
	/// whose group id is in its group_list, and is flagged as self if it holds the player's group.
	/// A missing dungeon or map ref returns before any camp is rebuilt.
	/// </summary>
	public void setMatchCampData(ZALSALIO_002_010_RetNormalRoomInfo _msg)
	{
		_m_wDungeonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_msg.getDungeonId());
		if (_m_wDungeonRefObj == null)
		{
			Debug.LogError("Can not find dungeon! dungeon id: " + _msg.getDungeonId());
			return;
		}

		_m_wMapRefObj = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_m_wDungeonRefObj.mapId);
		if (_m_wMapRefObj == null)
		{
			return;
		}

		NormalRoomCampUserInfo campUserInfo = null;
		WCGCampObj refCampObj = null;
		ZALSALIO_002_010_NormalRoomUserInfo tmpUserInfo = null;
		ZALSALIO_002_010_NormalRoomUserInfo selfUserInfo = null;
		List<NormalRoomCampUserInfo> campUserInfoList = new List<NormalRoomCampUserInfo>();
        // 提取出自己信息
        for (int index = 0; index < _msg.getUserInfo().Count; index++)
		{
			tmpUserInfo = _msg.getUserInfo()[index];
			if (tmpUserInfo == null)
			{
				continue;
			}

			// The first user whose uid matches the local player's UID is taken, and the loop stops
			// there.
			if (tmpUserInfo.getUid() == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
			{
				selfUserInfo = tmpUserInfo;
				break;
			}
		}

		for (int i = 0; i < _m_wDungeonRefObj.camp_list.Count; i++)
		{
			refCampObj = _m_wDungeonRefObj.camp_list[i];
			if (refCampObj == null)
			{
				continue;
			}

			bool isSelfCamp = false;
			for (int j = 0; j < refCampObj.group_list.Count; j++)
			{
				if (selfUserInfo != null && refCampObj.group_list[j] == selfUserInfo.getGroupId())
				{
					isSelfCamp = true;
					// For example, room serial 1203 and camp_id 2 give "1203battle2".
					_m_sGroupId = string.Format("{0}battle{1}", _msg.getRoomSerial(), refCampObj.camp_id);
					break;
				}
			}

			campUserInfo = new NormalRoomCampUserInfo(isSelfCamp, refCampObj.camp_id);

			for (int j = 0; j < _msg.getUserInfo().Count; j++)
			{
				tmpUserInfo = _msg.getUserInfo()[j];
				if (tmpUserInfo == null)
				{
					continue;
				}

				// A user can land in more than one camp if several camps list the same group id.
				if(refCampObj.group_list.Contains(tmpUserInfo.getGroupId()))
				{
					campUserInfo.additem(tmpUserInfo);
				}
			}

			campUserInfoList.Add(campUserInfo);
		}

		bool isSelfCampSet = false;
		for (int i = 0; i < campUserInfoList.Count; i++)
		{
			campUserInfo = campUserInfoList[i];
			if (campUserInfo == null)
				continue;

			if (campUserInfo.IsSelfCamp == true)
			{
				_m_dSelfCamp = new WCGMatchCampPlayerData(campUserInfo.CampUserInfoList);
				isSelfCampSet = true;
			}
			else
			{
				_m_dEnemyCamp = new WCGMatchCampPlayerData(campUserInfo.CampUserInfoList);
			}
		}

		// When no camp contains the local player, the first camp from the dungeon's camp_list is
		// used as the self camp.
		if(isSelfCampSet == false)
		{
			_m_dSelfCamp = new WCGMatchCampPlayerData(campUserInfoList[0].CampUserInfoList);
		}
	}

	/// <summary>
	/// Players are grouped by CampId into one WCGMatchCampPlayerData per camp, and isSelfCamp on
	/// each camp decides its side. If the dungeon ref is not found, the map ref keeps its earlier
	/// value.
	/// </summary>
	public void setMatchCampData(ZALSALIO_002_020_OnMatchConfirmInfoUpdate _msg)
	{
		_m_wDungeonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_msg.getDungeonId());
		if (_m_wDungeonRefObj != null)
		{
			_m_wMapRefObj = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_m_wDungeonRefObj.mapId);
		}

		Dictionary<int, WCGMatchCampPlayerData> campData = new Dictionary<int, WCGMatchCampPlayerData>();
		Common.ZALSALIO_MatchPlayerInfo tmpInfo = null;
		WCGTeamMemberInfo teamPlayerInfo = null;
		for (int i = 0; i < _msg.getPlayerList().Count; i++)
		{
			tmpInfo = _msg.getPlayerList()[i];
			if (tmpInfo == null)
			{
				continue;
			}
			teamPlayerInfo = new WCGTeamMemberInfo(tmpInfo);
			if (campData.ContainsKey(teamPlayerInfo.CampId) == false)
			{
				campData[teamPlayerInfo.CampId] = new WCGMatchCampPlayerData(teamPlayerInfo.CampId);
			}
			campData[teamPlayerInfo.CampId].AddTeamMember(teamPlayerInfo);
		}

		// With several non-self camps, each one overwrites _m_dEnemyCamp, so only the last one
		// enumerated remains.
		foreach(WCGMatchCampPlayerData campInfo in campData.Values)
		{
			if(campInfo.isSelfCamp == true)
			{
				_m_dSelfCamp = campInfo;
			}
			else
			{
				_m_dEnemyCamp = campInfo;
			}
		}
	}

	/// <summary>
	/// Works from the running battle's dungeon ref, not from the match data stored above. For each
	/// camp it collects the group ids that have a team. If any team in the camp belongs to the
	/// current player, they go to the first list, otherwise to _enemyCamp. Both lists are appended
	/// to, never cleared, so callers pass empty lists.
	/// </summary>
	public void getCampGroupList(List<int> _campGroupIds_1, List<int> _enemyCamp)
	{
		WCGBattleMgr battleData = _AWCGGStageBattle.instance.BattleMgr;
		WCGCampObj campObj = null;
		WCGBattleTeam playerTeam = null;
		List<int> tmpCampGroupIds = new List<int>();
		for (int i = 0; i < battleData.DungeonRef.camp_list.Count; i++)
		{
			tmpCampGroupIds.Clear();
			campObj = battleData.DungeonRef.camp_list[i];
			bool isSelfCamp = false;
			for (int j = 0; j < campObj.group_list.Count; j++)
			{
				int groupId = campObj.group_list[j];
				playerTeam = battleData.GetTeam(groupId);
				if (playerTeam == null)
					continue;

				tmpCampGroupIds.Add(groupId);
				if (playerTeam.Player.isCurPlayer == true)
				{
					isSelfCamp = true;
				}
			}

			if(isSelfCamp)
			{
				_campGroupIds_1.AddRange(tmpCampGroupIds);
			}
			else
			{
				_enemyCamp.AddRange(tmpCampGroupIds);
			}
		}
	}

	public int opSerialeze { get { return _m_iOpSerialize; } }
	public int showTimeCount { get { return _m_iShowTimeCount; } }

	protected override void _onEnterScene()
	{
		// An entered countdown scene is quit so the two countdown displays do not overlap.
		if(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.quitScene();
		}
		addOpSerialize();
		WCGGGUIWndBattlePreparation.instance.load(_battlePreparationInited);
	}

	protected override void _onQuitScene()
	{
		addOpSerialize();
		WCGGGUIWndBattlePreparation.instance.discard();
	}

	protected void _battlePreparationInited()
	{
		WCGGGUIWndBattlePreparation.instance.showWnd(isReconnection);
		WCGGGUIWndBattlePreparation.instance.showWnd();
		// setSceneInited is handed to showVSInfo, so the scene counts as inited only when the VS
		// display reports back.
		WCGGGUIWndBattlePreparation.instance.showVSInfo(setSceneInited);
		addOpSerialize();
	}

	protected override void _onSceneInited()
	{
	}

	public void addOpSerialize()
	{
		++_m_iOpSerialize;
	}

	/// <summary>
	/// The start time is now plus the given milliseconds. The countdown length is 3 above 4000 ms,
	/// else the whole seconds left. The task fires after the remaining time minus that countdown.
	/// For 5000 ms the count is 3 and the delay 2 s; for 2500 ms the count is 2 and the delay 0.5
	/// s; for 4000 ms the count is 4 and the delay 0.
	/// </summary>
	public void setStartTime(long _startTimeLeftMS)
	{
		_m_dStartTime = Time.unscaledTime + _startTimeLeftMS / 1000d;
		_m_iShowTimeCount = _startTimeLeftMS > 4000 ? 3 : (int)(_startTimeLeftMS / 1000);
		// The bump happens before scheduling, so tasks from earlier calls see a different serial
		// and skip.
		addOpSerialize();
		ALMonoTaskMgr.instance.addMonoTask(new WCGBattleTimeCountShowTask(_m_iOpSerialize), (float)(_m_dStartTime - Time.unscaledTime - _m_iShowTimeCount));
	}

	/// <summary>
	/// Delayed task that shows the countdown. It reads the serial and count from the singleton
	/// scene when it runs, not from values stored in the task.
	/// </summary>
	public class WCGBattleTimeCountShowTask : _IALBaseMonoTask
	{
		private int _m_iOpSerialize;

		public WCGBattleTimeCountShowTask(int _opSerialize)
		{
			_m_iOpSerialize = _opSerialize;
		}

		public void deal()
		{
			if (_m_iOpSerialize != WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.opSerialeze)
			{
				return;
			}

			WCGGGUIWndBattlePreparation.instance.showTimeCount(WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.showTimeCount);
		}
	}
}
