/*
 * Runs a replay-screen panel that shows both camps' team grids and player info grids, plus a
 * toggle that hides or shows the panel. Once the base reports the view is built, _onWndInitDone
 * wraps each sub-view that is present in a controller. refreshWnd then pulls the left and right
 * camp objects from the shared replay operation manager into those controllers. While the window
 * is shown it listens to the manager's hide-change event, so the toggle state and the animator's
 * "show" flag follow the manager's flag. A toggle click only asks the manager to flip that flag,
 * and refreshOnTick forwards per-tick updates to the four grids.
 */
using UnityEngine;

// 战报主界面 对战信息
public class WCGGGUIWndReplayOpponentTeam : _AWCGGGUIBasicWnd<WCGGGUIMonoReplayOpponentTeam> {
    /// <summary>
    /// Created when the class loads; the instance getter creates a new one only if this field has
    /// been set back to null.
    /// </summary>
    private static WCGGGUIWndReplayOpponentTeam _g_instance = new WCGGGUIWndReplayOpponentTeam();
    /// <summary>
    /// Each sub-controller stays null when its part of the view is missing, so every method below
    /// checks it before use.
    /// </summary>
    private WCGGGUIWndReplayControlToggle _m_wTgeHide;
    private WCGGGUIWndReplayTeamGrid _m_wLeftCampTeam;
    private WCGGGUIWndReplayTeamGrid _m_wRightCampTeam;
    private WCGGGUIWndReplayPlayerInfoGrid _m_wLeftPlayerInfoGrid;
    private WCGGGUIWndReplayPlayerInfoGrid _m_wRightPlayerInfoGrid;
    /// <summary>
    /// The constructor is protected, so callers go through instance; the base places the window on
    /// the NORMAL UI layer.
    /// </summary>
    protected WCGGGUIWndReplayOpponentTeam() : base(GarvaFen.EALUIWndLayer.NORMAL) { }
    public static WCGGGUIWndReplayOpponentTeam instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndReplayOpponentTeam();
            }

            return _g_instance;
        }
    }

    /// <summary>
    /// These three overrides tell the base which prefab path, object name and resource core to use
    /// when it loads the view.
    /// </summary>
    protected override string _monoAssetPath {
        get { return WCGGGUIMonoReplayOpponentTeam.assetPath; }
    }

    protected override string _monoObjName {
        get { return WCGGGUIMonoReplayOpponentTeam.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd() {
        // The handler is removed again in _onHideWnd, so it is attached only between a show and
        // the following hide.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.onHideOpponentTeamChg += _onHideOpponentTeam;
    }

    protected override void _onHideWnd() {
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.onHideOpponentTeamChg -= _onHideOpponentTeam;
    }

    protected override void _onReset() {
        // Reset keeps the sub-controllers and only resets them; _onDiscard below is what releases
        // them.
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
        // Each controller is discarded and its field nulled, so a later _onWndInitDone starts from
        // fresh controllers.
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
        // With no view, every controller stays null and the other methods skip them.
        if (null == wnd) {
            return;
        }

        if (wnd.monoTgeHide != null) {
            _m_wTgeHide = new WCGGGUIWndReplayControlToggle(wnd.monoTgeHide);
            // Clicks go to _onClickTgeHide, which changes the manager's flag rather than this
            // window's state.
            _m_wTgeHide.clickDelegate += _onClickTgeHide;
        }

        // The self grid is filled from the manager's leftCamp and the enemy grid from rightCamp
        // (see refreshWnd).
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
        // Applies the current flag first, because a change made while the window was hidden
        // reached no handler here.
        _onHideOpponentTeam(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.hideOpponentTeam);

        if (_m_wLeftCampTeam != null) {
            // A side's team grid and player info grid both read the same camp object.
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
        // Each grid does its own per-tick work; grids missing from the view are skipped.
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
            // The toggle mirrors the flag directly: selected means the opponent team is hidden.
            _m_wTgeHide.setSelected(_isHide);
        }

        // The animator flag is the inverse, so hiding (true) sets "show" to false.
        _setShowAnimState(!_isHide);
    }

    private void _setShowAnimState(bool _show) {
        // Without a view or animator the change is dropped here; the next refreshWnd applies the
        // manager's flag again.
        if (null == wnd || wnd.anim == null) {
            return;
        }

        wnd.anim.SetBool("show", _show);
    }

    private void _onClickTgeHide(bool _isOn) {
        // Only the manager's flag changes here; this window's toggle and animator are set only in
        // _onHideOpponentTeam.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.toggleHideOpponentTeam();
    }
}
