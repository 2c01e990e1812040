/*
 * Dungeon list item with three buttons. The map button fires the click animation trigger. The solo
 * button starts a solo fight, but only once a dungeon reference is set. The team button starts a
 * team fight with no such check.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndDungeonTeamItem : _ATWCGGGUIWndDungeonItem<WCGGGUIMonoPVPDungeonItem> {
	public WCGGGUIWndDungeonTeamItem(
		WCGGGUIMonoPVPDungeonItem _wnd
	) : base (
		_wnd
	) {}

	protected override void _onWndInitDone() {
		ALUGUICommon.combineBtnClick(wnd.btn_map, _setAnimator);
		ALUGUICommon.combineBtnClick(wnd.btn_single, _onClickSoloBtn);
		ALUGUICommon.combineBtnClick(wnd.btn_team, _onClickTeamBtn);
	}
	private void _setAnimator(
		GameObject _go
	) {
		if (null == wnd) {
			return;
		}
		wnd.click_anim.SetTrigger("click");
	}
	private void _onClickSoloBtn(
		GameObject _go
	) {
		if (null == _m_drDungeonRef) {
			return;
		}
		_soloFight();
	}
	private void _onClickTeamBtn(
		GameObject _go
	) {
		_onTeamFight();
	}
}
