/*
 * Runs the 3V3 replay panel's battle info: team grids and player info grids for the left and right
 * camps, plus a toggle that hides them. When the view is built, _onWndInitDone creates a
 * controller for each sub-view found in the mono. refreshWnd fills those controllers from the
 * replay operation manager's leftCamp and rightCamp. Between show and hide, the manager's
 * hide-change event drives the toggle selection and the animator's "show" bool. A toggle click
 * only asks the manager to flip its flag, and refreshOnTick forwards per-tick updates to all four
 * grids.
 */
using UnityEngine;

// 战报主界面 对战信息
public class WCGGGUIWndReplayOpponentTeam3V3 : _AWCGGGUIBasicWnd<WCGGGUIMonoReplayOpponentTeam3V3> {
    /// <summary>
    /// Built at class load; the getter below rebuilds it only if this field has been nulled.
    /// </summary>
    private static WCGGGUIWndReplayOpponentTeam3V3 _g_instance = new WCGGGUIWndReplayOpponentTeam3V3();
    /// <summary>
    /// These controllers are null whenever the matching view part is absent, which is why each use
    /// is null-checked.
    /// </summary>
    private WCGGGUIWndReplayControlToggle _m_wTgeHide;
    private WCGGGUIWndReplayTeamGrid _m_wLeftCampTeam;
    private WCGGGUIWndReplayTeamGrid _m_wRightCampTeam;
    private WCGGGUIWndReplayPlayerInfoGrid _m_wLeftPlayerInfoGrid;
    private WCGGGUIWndReplayPlayerInfoGrid _m_wRightPlayerInfoGrid;
    /// <summary>
    /// The protected constructor leaves instance as the way in; the base gets the NORMAL layer.
    /// </summary>
    protected WCGGGUIWndReplayOpponentTeam3V3() : base(GarvaFen.EALUIWndLayer.NORMAL) { }
    public static WCGGGUIWndReplayOpponentTeam3V3 instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndReplayOpponentTeam3V3();
            }

            return _g_instance;
        }
    }

    /// <summary>
    /// Asset path, object name and resource core are what the base uses to load this window's view.
    /// </summary>
    protected override string _monoAssetPath {
        get { return WCGGGUIMonoReplayOpponentTeam3V3.assetPath; }
    }

    protected override string _monoObjName {
        get { return WCGGGUIMonoReplayOpponentTeam3V3.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd() {
        // Paired with the removal in _onHideWnd, so the manager's event reaches this window only
        // while it is shown.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.onHideOpponentTeamChg += _onHideOpponentTeam;
    }

    protected override void _onHideWnd() {
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.onHideOpponentTeamChg -= _onHideOpponentTeam;
    }

    protected override void _onReset() {
        // Resetting leaves the controllers in place for reuse; _onDiscard releases them.
        if (_m_wTgeHide != null) {
            _m_wTgeHide.resetWnd();
        }

        if (_m_wLeftCampTeam != null) {
            _m_wLeftCampTeam.resetWnd();
        }

        if (_m_wRightCampTeam != null) {
            _m_wRightCampTeam.resetWnd();
        }

        if (_m_wLeftPlayerInfoGrid != null) {
            _m_wLeftPlayerInfoGrid.resetWnd();
        }

        if (_m_wRightPlayerInfoGrid != null) {
            _m_wRightPlayerInfoGrid.resetWnd();
        }
    }

    protected override void _onDiscard() {
        // Discard, then null each field, so only a new init recreates the controllers.
        if (_m_wTgeHide != null) {
            _m_wTgeHide.discard();
        }

        _m_wTgeHide = null;

        if (_m_wLeftCampTeam != null) {
            _m_wLeftCampTeam.discard();
        }

        _m_wLeftCampTeam = null;

        if (_m_wRightCampTeam != null) {
            _m_wRightCampTeam.discard();
        }

        _m_wRightCampTeam = null;

        if (_m_wLeftPlayerInfoGrid != null) {
            _m_wLeftPlayerInfoGrid.discard();
        }

        _m_wLeftPlayerInfoGrid = null;

        if (_m_wRightPlayerInfoGrid != null) {
            _m_wRightPlayerInfoGrid.discard();
        }

        _m_wRightPlayerInfoGrid = null;
    }

    protected override void _onWndInitDone() {
        // If the base finished without a view, nothing is created and later calls do nothing for
        // the grids.
        if (null == wnd) {
            return;
        }

        if (wnd.monoTgeHide != null) {
            _m_wTgeHide = new WCGGGUIWndReplayControlToggle(wnd.monoTgeHide);
            // The click handler forwards to the manager instead of changing the toggle or animator
            // itself.
            _m_wTgeHide.clickDelegate += _onClickTgeHide;
        }

        // The self mono is fed leftCamp and the enemy mono rightCamp by refreshWnd.
        if (wnd.monoTeamGrid_self != null) {
            _m_wLeftCampTeam = new WCGGGUIWndReplayTeamGrid(wnd.monoTeamGrid_self);
        }

        if (wnd.monoTeamGrid_enemy != null) {
            _m_wRightCampTeam = new WCGGGUIWndReplayTeamGrid(wnd.monoTeamGrid_enemy);
        }

        if (wnd.monoPlayerInfoGrid_left != null) {
            _m_wLeftPlayerInfoGrid = new WCGGGUIWndReplayPlayerInfoGrid(wnd.monoPlayerInfoGrid_left);
        }

        if (wnd.monoPlayerInfoGrid_right != null) {
            _m_wRightPlayerInfoGrid = new WCGGGUIWndReplayPlayerInfoGrid(wnd.monoPlayerInfoGrid_right);
        }
    }

    public void refreshWnd() {
        // Syncs the toggle and animator to the manager's current flag, which may have changed
        // while no handler was attached.
        _onHideOpponentTeam(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.hideOpponentTeam);

        if (_m_wLeftCampTeam != null) {
            // The same camp object feeds both the team grid and the player info grid for that
            // side.
            _m_wLeftCampTeam.setCampTeamList(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.leftCamp);
        }

        if (_m_wRightCampTeam != null) {
            _m_wRightCampTeam.setCampTeamList(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.rightCamp);
        }

        if (_m_wLeftPlayerInfoGrid != null) {
            _m_wLeftPlayerInfoGrid.setItemsList(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.leftCamp);
        }

        if (_m_wRightPlayerInfoGrid != null) {
            _m_wRightPlayerInfoGrid.setItemsList(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.rightCamp);
        }
    }

    public void refreshOnTick() {
        // Forwards the tick to each existing grid.
        if (_m_wLeftCampTeam != null) {
            _m_wLeftCampTeam.refreshOnTick();
        }

        if (_m_wRightCampTeam != null) {
            _m_wRightCampTeam.refreshOnTick();
        }

        if (_m_wLeftPlayerInfoGrid != null) {
            _m_wLeftPlayerInfoGrid.refreshOnTick();
        }

        if (_m_wRightPlayerInfoGrid != null) {
            _m_wRightPlayerInfoGrid.refreshOnTick();
        }
    }

    private void _onHideOpponentTeam(bool _isHide) {
        if (_m_wTgeHide != null) {
            // A selected toggle means hidden.
            _m_wTgeHide.setSelected(_isHide);
        }

        // The animator receives the opposite value: when hidden is true, "show" is false.
        _setShowAnimState(!_isHide);
    }

    private void _setShowAnimState(bool _show) {
        // If the view or animator is missing, nothing happens; refreshWnd applies the flag again
        // later.
        if (null == wnd || wnd.anim == null) {
            return;
        }

        wnd.anim.SetBool("show", _show);
    }

    private void _onClickTgeHide(bool _isOn) {
        // The _isOn value is not read; the manager's flag is flipped, and the toggle and animator
        // are set only in _onHideOpponentTeam.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.toggleHideOpponentTeam();
    }
}
