/*
 * Shows a singleton battle window with the population of each teammate. Once the window prefab has
 * initialised, it wraps the prefab's friend group in a population grid and passes show, reset and
 * discard on to that grid. The grid exists only if init found a friend group, so each of those
 * calls is null-guarded. Discard drops the reference, so a later init builds a fresh grid.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 队友人口信息窗口。
/// </summary>
public class WCGGGUIWndBattleFriendPopulationBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleFriendPopulationBar> {
	protected WCGGGUIWndBattleFriendPopulationBar() : base(EALUIWndLayer.NORMAL) { }

	/// <summary>
	/// The instance is created eagerly here; the getter's null check rebuilds it only if this field
	/// is ever cleared.
	/// </summary>
	private static WCGGGUIWndBattleFriendPopulationBar _g_instance = new WCGGGUIWndBattleFriendPopulationBar();
	public static WCGGGUIWndBattleFriendPopulationBar instance {
		get {
			if(_g_instance == null) {
				_g_instance = new WCGGGUIWndBattleFriendPopulationBar();
			}

			return _g_instance;
		}
	}

	protected override string _monoAssetPath {
		get {
			return WCGGGUIMonoBattleFriendPopulationBar.assetPath;
		}
	}

	protected override string _monoObjName {
		get {
			return WCGGGUIMonoBattleFriendPopulationBar.objName;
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
	/// 队友人口显示容器。
	/// </summary>
	private WCGGGUIWndBattleFriendPopulationGrid _m_wBattleFriendPopulationGrid;

	protected override void _onShowWnd() {
		if(_m_wBattleFriendPopulationGrid != null) {
			_m_wBattleFriendPopulationGrid.showWnd();
		}
	}

	protected override void _onHideWnd() { }

	protected override void _onReset() {
		if(_m_wBattleFriendPopulationGrid != null) {
			_m_wBattleFriendPopulationGrid.resetWnd();
		}
	}

	protected override void _onDiscard() {
		if(_m_wBattleFriendPopulationGrid != null) {
			_m_wBattleFriendPopulationGrid.discard();
		}
		// The reference is cleared even when no grid was built, so after discard the window holds
		// no grid until init runs again.
		_m_wBattleFriendPopulationGrid = null;
	}

	protected override void _onWndInitDone() {
		if(wnd == null) {
			return;
		}

		// 队友人口容器
		if(wnd.friendGroup != null) {
			_m_wBattleFriendPopulationGrid = new WCGGGUIWndBattleFriendPopulationGrid(wnd.friendGroup);
		}
	}
}
