/*
 * When the grid finishes initialising, it builds one population item for each teammate in the
 * local player's camp. It keeps those items in a list that reset and discard empty. _createItemWnd
 * wraps a given item mono in an item window, and addItemWnd supplies the items used during init.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 队友信息的容器窗口。
/// </summary>
public class WCGGGUIWndBattleFriendPopulationGrid : _AWCGGGUIBasicSubWndContainer
	<WCGGGUIMonoBattleFriendPopulationItem,
	WCGGGUIMonoBattleFriendPopulationGrid,
	WCGGGUIWndBattleFriendPopulationItem> {
	/// <summary>
	/// Item的子窗口对象兼容列表。
	/// </summary>
	private System.Collections.Generic.List<WCGGGUIWndBattleFriendPopulationItem> _m_lItemList;

	/// <summary>
	/// 构造函数。
	/// </summary>
	public WCGGGUIWndBattleFriendPopulationGrid (WCGGGUIMonoBattleFriendPopulationGrid _containerMono) : base(_containerMono) { }

	/// <summary>
	/// 创建Item的子窗体类。
	/// </summary>
	/// <param name="_itemMono">Item所在的Mono类。</param>
	protected override WCGGGUIWndBattleFriendPopulationItem _createItemWnd(WCGGGUIMonoBattleFriendPopulationItem _itemMono) {
		return new WCGGGUIWndBattleFriendPopulationItem(_itemMono);
	}

	protected override void _onShowWnd() { }

	protected override void _onHideWnd() { }

	/// <summary>
	/// 容器的子窗口全部重置之后的事件。
	/// </summary>
	protected override void _onReset() {
		// Clears only this tracking list; the items themselves are not reset or discarded here.
		_m_lItemList.Clear();
	}

	protected override void _onDiscard() {
		_m_lItemList.Clear();
	}

	protected override void _onWndInitDone() {
		// 初始化列表
		_m_lItemList = new System.Collections.Generic.List<WCGGGUIWndBattleFriendPopulationItem>();

		// 战场队伍管理类
		WCGBattleTeam _belongBattleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
		if(_belongBattleTeam == null) {
			return;
		}

		WCGGGUIWndBattleFriendPopulationItem _itemWnd;
		WCGBattleTeam _friendTeam;
		for(int _i = 0; _i < _belongBattleTeam.campInfo.teamCount; ++_i) {
			_friendTeam = _belongBattleTeam.campInfo.getTeamWithIndex(_i);
			// Skips empty slots, shared teams, teams without a player and the local player's own
			// team. For example, a camp of four teams where one is the local player and one is
			// shared yields two items.
			if(_friendTeam == null || _friendTeam.IsShareTeam || _friendTeam.Player == null || _friendTeam.Player.isCurPlayer) {
				continue;
			}

			// An item is added, shown and bound to its team in that order, then tracked so reset
			// and discard can clear the list.
			_itemWnd = addItemWnd();
			_itemWnd.showWnd();
			_itemWnd.setTeam(_friendTeam);
			_m_lItemList.Add(_itemWnd);
		}
	}
}
