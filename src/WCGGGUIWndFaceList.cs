/*
 * A face selection panel inside the communication window that pairs a grid of face buttons with a
 * toggle for blocking received faces. Each show refreshes the grid from the self team's race
 * object and sets the toggle from the current game setting. Toggling writes the new value to the
 * setting and shows it on the toggle.
 */
using UnityEngine;
using LitJson;

/**
 * 战斗中表情列表类
 */
public class WCGGGUIWndFaceList : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoFaceList> {
    #region mono_member
    #endregion

    #region logic_member
    // 表情列表
    private WCGGGUIWndFaceSelectGrid _m_wFaceGrid = null;
    // 屏蔽表情接收开关
    private WCGGGUIWndCommonToggle _m_wDisableReceive = null;
    #endregion
    public WCGGGUIWndFaceList(WCGGGUIMonoFaceList _wnd) : base(_wnd) { }

    /// <summary>
    /// The grid is rebuilt from the self team's RaceObj on every show, so it follows that race's
    /// face_list.
    /// </summary>
    protected override void _onShowWnd() {
        if(_m_wFaceGrid != null) {
            _m_wFaceGrid.showWnd();
            _m_wFaceGrid.refreshWidnow(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.RaceObj);
        }

        if(_m_wDisableReceive != null) {
            // The toggle is read back from the setting each time the panel opens.
            _m_wDisableReceive.setSelected(WCGGameSetting.instance.disableFaceReceived);
        }
    }
    protected override void _onHideWnd() { }

    /// <summary>
    /// Reset forwards to both children and keeps them.
    /// </summary>
    protected override void _onReset() {
        if(_m_wFaceGrid != null) {
            _m_wFaceGrid.resetWnd();
        }

        if(_m_wDisableReceive != null) {
            _m_wDisableReceive.resetWnd();
        }
    }
    /// <summary>
    /// After discard both children are null and only a new init can rebuild them.
    /// </summary>
    protected override void _onDiscard() {
        if(_m_wFaceGrid != null) {
            _m_wFaceGrid.discard();
        }
        _m_wFaceGrid = null;

        if(_m_wDisableReceive != null) {
            _m_wDisableReceive.discard();
        }
        _m_wDisableReceive = null;
    }

    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        // 初始化表情列表
        if(null != wnd.monoFaceGrid) {
            _m_wFaceGrid = new WCGGGUIWndFaceSelectGrid(wnd.monoFaceGrid);
        }

        // 开关表情显示
        if(null != wnd.monoDisableReceive) {
            _m_wDisableReceive = new WCGGGUIWndCommonToggle(wnd.monoDisableReceive);
            // Every toggle click goes to _clickDisableReceivedFaceToggle with the new state.
            _m_wDisableReceive.clickDelegate += _clickDisableReceivedFaceToggle;
        }
    }

    // 点击表情禁用表情播放开关
    private void _clickDisableReceivedFaceToggle(bool _isOn) {
        // The setting is updated before the toggle is redrawn, so both hold the same value.
        WCGGameSetting.instance.setDisableFaceReceived(_isOn);
        if(_m_wDisableReceive != null) {
            _m_wDisableReceive.setSelected(_isOn);
        }
    }
}
