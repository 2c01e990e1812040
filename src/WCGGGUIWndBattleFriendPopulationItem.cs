/*
 * Shows one teammate's population by loading a team-specific prefab under the item and writing the
 * team's current population into it. setTeam binds the item to the team's population-change event
 * and starts the load. The load callback shows the prefab and writes the first value, and each
 * later change event rewrites the text with the new current count.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 队友信息。
/// </summary>
public class WCGGGUIWndBattleFriendPopulationItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleFriendPopulationItem> {
	/// <summary>
	/// 锁定的队伍对象。
	/// </summary>
	private WCGBattleTeam _m_bTeam;
	public WCGBattleTeam Team {
		get {
			return _m_bTeam;
		}
	}

 	private WCGGGUIWndBattleFriendPopulationPrefab _m_dPopulationGroupViewInfo;

	/// <summary>
	/// 构造函数。
	/// </summary>
	public WCGGGUIWndBattleFriendPopulationItem(WCGGGUIMonoBattleFriendPopulationItem _wnd) : base(_wnd) { }

	protected override void _onDiscard () {
		// 释放人口面板
		if (_m_dPopulationGroupViewInfo != null) {
			_m_dPopulationGroupViewInfo.discard ();
			_m_dPopulationGroupViewInfo = null;
		}
	}

	protected override void _onHideWnd () {
	}

	protected override void _onReset () {
	}

	protected override void _onShowWnd () {
	}

	protected override void _onWndInitDone () {
	}

	/// <summary>
	/// 设置队友。
	/// </summary>
	public void setTeam(WCGBattleTeam _team) {
		if (_team == null) {
			return;
		}
		
		// 解除老事件绑定
		if (_m_bTeam != null) {
			_m_bTeam.onPopulationCountChg -= _onPopulationCountChange;
		}
		
		// 新的锁定的队伍
		_m_bTeam = _team;
		_m_bTeam.onPopulationCountChg += _onPopulationCountChange;


		//根据玩家阵营初始化人口显示类型
		_m_dPopulationGroupViewInfo = new WCGGGUIWndBattleFriendPopulationPrefab (_m_bTeam.GroupObj.population_friend_view_prefab, wnd.rectParent);
		_m_dPopulationGroupViewInfo.load (delegate() {
			_m_dPopulationGroupViewInfo.showWnd();
			// The value is read when the load completes, not when setTeam runs.
			_m_dPopulationGroupViewInfo.setText (_m_bTeam.GetValue(EWCGTeamValueType.POPULATION).ToString());
		});
	}

	/// <summary>
	/// 当人口改变的时候。
	/// </summary>
	private void _onPopulationCountChange(long _curPopulationCount, long _maxPopulationCount) {
		if(null == wnd) {
			return;
		}
			
		// The prefab is null until setTeam runs and after discard; the max count passed with the
		// event is not displayed.
		if (_m_dPopulationGroupViewInfo != null) {
			_m_dPopulationGroupViewInfo.setText(_curPopulationCount.ToString());
		}
	}
}
