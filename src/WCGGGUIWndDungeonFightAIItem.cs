/*
 * Dungeon list item whose map button starts a PVE test fight against AI players built by init.
 * init looks up each AI entry in the AI reference table and stores one PVEAiPlayerInfo per entry
 * found. The click handler passes that list and the group id to the base fight call. init relies
 * on _onWndInitDone having created the list first.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndDungeonFightAIItem : _ATWCGGGUIWndDungeonItem<WCGGGUIMonoBaseDungeonItem> {
	private int _m_iGroupId;
	private List<PVEAiPlayerInfo> _m_lAiPlayerInfoList;
	/// <summary>
	/// Counter added to the account UID so each AI player gets its own id. Nothing here resets it,
	/// so later init calls keep counting upward.
	/// </summary>
	private int _m_iCurUid;

	public WCGGGUIWndDungeonFightAIItem(
		WCGGGUIMonoBaseDungeonItem _wnd
	) : base (
		_wnd
	) {}

	protected override void _onWndInitDone() {
		ALUGUICommon.combineBtnClick(wnd.btn_map, _onClickFightAIBtn);
		_m_lAiPlayerInfoList = new List<PVEAiPlayerInfo>();
	}

	private void _onClickFightAIBtn(
		GameObject _go
	) {
		if (null == _m_drDungeonRef) {
			return;
		}
		_onPVETestFight(_m_iGroupId, _m_lAiPlayerInfoList);
	}

	public void init(
		int _groupID,
		List<AIplayerInfo> _playerInfo
	) {
		_m_iGroupId = _groupID;

		if (null == _playerInfo) {
			return;
		}

		foreach (AIplayerInfo _info in _playerInfo) {
			if (null == _info) {
				continue;
			}

			// Entries whose aiID has no reference row are skipped rather than added.
			WCGAIRefObj _OS = WCGSingleton<WCGRefCoreMgr>.instance.aiMap.getRef(_info.aiID);
			if (null == _OS) {
				continue;
			}


			_m_lAiPlayerInfoList.Add(
				new PVEAiPlayerInfo(
					WCGSingleton<LANRARIAAccountMgr>.instance.UID + (_m_iCurUid += 1),
					_info.raceID,
					_info.groupID,
					_OS.difficulty,
					_OS.auto_battle_id,
					_m_drDungeonRef.ai_fight_actor_count,
					_m_drDungeonRef.ai_fight_hero_count,
					WCGAiPlayer.transformDateList(_OS.normal_actor_info),
					WCGAiPlayer.transformDateList(_OS.hero_actor_info)
				)
			);
		}
	}
}
