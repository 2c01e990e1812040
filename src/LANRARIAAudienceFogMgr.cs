/*
 * Keeps the set of teams whose view an audience shares, and treats fog as off while that set is
 * empty. A team counts as visible when any tracked team shares view with it, as
 * WCGBattleCommon.IsShareView decides. Teams are added or removed one at a time or from a list,
 * duplicates are skipped, and discard empties the set.
 */
using System;
using System.Collections.Generic;


public class LANRARIAAudienceFogMgr {
	private List<WCGBattleTeam>			_m_lSeeTeamList;

	#region 初始化

	public LANRARIAAudienceFogMgr() {
		_m_lSeeTeamList = new List<WCGBattleTeam>();
	}

	#endregion

	#region 接口

	public bool isFogDisable {
		// An empty list means no team grants sight, so fog is treated as disabled.
		get { return _m_lSeeTeamList.Count <= 0; }
	}

	public void discard() {
		_m_lSeeTeamList.Clear();
	}

	public bool canSeeTeam(WCGBattleTeam _team) {
		if (_team == null) {
			return false;
		}
		// Stops at the first tracked team that shares view; an empty list or a null team gives
		// false.
		for (int i = 0; i < _m_lSeeTeamList.Count; i++) {
			if (WCGBattleCommon.IsShareView(_m_lSeeTeamList[i], _team)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 添加可见阵营
	/// </summary>
	/// <param name="_team">阵营</param>
	public void addCanSeeTeam(WCGBattleTeam _team) {
		if (_team == null) {
			return;
		}
		// The Contains check keeps each team in the list once, so one removeCanSeeTeam call takes
		// it out completely.
		if (_m_lSeeTeamList != null && !_m_lSeeTeamList.Contains(_team)) {
			_m_lSeeTeamList.Add(_team);
		}
	}
	/// <summary>
	/// 添加可见阵营
	/// </summary>
	/// <param name="_team">阵营列表</param>
	public void addCanSeeTeam(List<WCGBattleTeam> _team) {
		if (_team == null) {
			return;
		}
		for (int i = 0; i < _team.Count; i++) {
			addCanSeeTeam(_team[i]);
		}
	}

	/// <summary>
	/// 移除可见阵营
	/// </summary>
	/// <param name="_team">阵营</param>
	public void removeCanSeeTeam(WCGBattleTeam _team) {
		if (_team == null) {
			return;
		}
		if (_m_lSeeTeamList != null && _m_lSeeTeamList.Contains(_team)) {
			_m_lSeeTeamList.Remove(_team);
		}
	}
	/// <summary>
	/// 移除可见阵营
	/// </summary>
	/// <param name="_team">阵营列表</param>
	public void removeCanSeeTeam(List<WCGBattleTeam> _team) {
		if (_team == null) {
			return;
		}
		for (int i = 0; i < _team.Count; i++) {
			removeCanSeeTeam(_team[i]);
		}
	}

	#endregion
}
