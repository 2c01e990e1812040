/*
 * Shows a singleton popup with a grid of cards for the local team's race, from which one is picked
 * to replace a building through the battle bar. Init captures the local team and hooks the grid's
 * selection to _onReplaceHeroBuilding, which passes the chosen card and level to the battle bar.
 * refreshWindow fills the grid from the team's race id, and the close button quits the additional
 * UI scene that hosts this window.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndHeroBuildingReplace : _AWCGGGUIBasicWnd<WCGGGUIMonoHeroBuildingReplace> {
	protected WCGGGUIWndHeroBuildingReplace() : base (EALUIWndLayer.ADDITION) { }

	private static WCGGGUIWndHeroBuildingReplace _g_instance = new WCGGGUIWndHeroBuildingReplace ();
	public static WCGGGUIWndHeroBuildingReplace instance {
		get {
			if (_g_instance == null) {
				_g_instance = new WCGGGUIWndHeroBuildingReplace ();
			}
			return _g_instance;
		}
	}

	protected override string _monoAssetPath {
		get {
			return WCGGGUIMonoHeroBuildingReplace.assetPath;
		}
	}

	protected override string _monoObjName {
		get {
			return WCGGGUIMonoHeroBuildingReplace.objName;
		}
	}

	/// <summary>
	/// 使用的图片资源。
	/// </summary>
	protected override ALResourceCore _resourceCore {
		get {
			return WCGGameResCore.instance;
		}
	}

	/// <summary>
	/// 种族士兵子窗口
	/// </summary>
	private WCGGGUIWndRaceArmsReplaceGrid _m_wRaceArmsSubWnd;

	private WCGBattleTeam _m_btTeam;

	protected override void _onShowWnd() {
		if (wnd == null) {
			return;
		}
	
		if (_m_wRaceArmsSubWnd != null) {
			_m_wRaceArmsSubWnd.showWnd();
		}
	}

	protected override void _onHideWnd() {
	
	}
	
	protected override void _onReset() {
		if (_m_wRaceArmsSubWnd != null) {
			_m_wRaceArmsSubWnd.resetWnd();
		}
	}
	
	protected override void _onDiscard() {
		if (_m_wRaceArmsSubWnd != null) {
			_m_wRaceArmsSubWnd.discard();
		}
		_m_wRaceArmsSubWnd = null;
	}
	
	protected override void _onWndInitDone() {
		if (wnd == null) {
			return;
		}

		// The team is read once at init, so refreshWindow uses the team current at that time and
		// needs init to have run.
		_m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

		//辅助士兵窗口
		if (wnd.monoRaceArmsGrid != null) {
			_m_wRaceArmsSubWnd = new WCGGGUIWndRaceArmsReplaceGrid (wnd.monoRaceArmsGrid);
			_m_wRaceArmsSubWnd.onSetActorSelect += _onReplaceHeroBuilding;
		}

		//BTN Close
		ALUGUICommon.combineBtnClick (wnd.btnClose, _onClickCloseBtn);
	}

	public void refreshWindow() {
		if (_m_wRaceArmsSubWnd != null) {
			_m_wRaceArmsSubWnd.setItemsList(_m_btTeam.RaceObj.raceId, 0, true);
		} 
	}

	public void _onReplaceHeroBuilding(WCGActorRefObj _toCardRef, int _toCardLevel) {
		// A null selection is ignored; otherwise the card ref and level go unchanged to the battle
		// bar.
		if (_toCardRef == null)
			return;
		
		WCGGGUIWndBattleBar.instance.replaceBuilding(_toCardRef, _toCardLevel);
	}

	#region UI响应

	private void _onClickCloseBtn(GameObject _go) {
		// Closing quits the hosting additional UI scene instead of hiding this window directly.
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuildingReplace>.instance.quitScene();
	}

	#endregion
}
