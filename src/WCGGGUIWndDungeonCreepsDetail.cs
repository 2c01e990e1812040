/*
 * Shows a detail panel for one creeps point. showWnd fills the name, icon, refresh time, refresh
 * interval and beat reward from a WCGDungeonCreeps and then shows the panel; the close button
 * hides it again. The icon wrapper is created once in _onWndInitDone, loses its texture on reset
 * and is fully released on discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndDungeonCreepsDetail : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoDungeonCreepsDetail>
{
    // 对象成员变量
    private WCGGuiWndSprite _m_wtIconWnd = null;

    // ==================================
    // 构造 && 析构 操作
    // ==================================
    public WCGGGUIWndDungeonCreepsDetail(WCGGGUIMonoDungeonCreepsDetail _wnd) : base(_wnd) {    

    }

    // ==================================
    // 继承 && 重载 操作
    // ==================================
    protected override void _onShowWnd() {        
    }

    protected override void _onHideWnd() {        
    }

    /// <summary>
    /// Reset only drops the icon texture and keeps the wrapper, so a later setTexture can reuse it.
    /// </summary>
    protected override void _onReset() {
        if (null != _m_wtIconWnd) {
            _m_wtIconWnd.discardTexture();
        }
    }

    protected override void _onDiscard() {
        if (null != _m_wtIconWnd) {
            _m_wtIconWnd.discard();
        }
        _m_wtIconWnd = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }
        if (null != wnd.icon) {
            // The wrapper exists only when the prefab has an icon, so every later icon call checks
            // it for null first.
            _m_wtIconWnd = new WCGGuiWndSprite(wnd.icon);
        }        
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);
    }

    // ==================================
    // 对外操作
    // ==================================
    public void showWnd(WCGDungeonCreeps _detail) {
        // The labels are filled before base.showWnd, so the panel appears with the new data. A
        // null detail leaves the previous labels in place, and the panel is still shown.
        _setDetail(_detail);

        base.showWnd();
    }

    private void _setDetail(WCGDungeonCreeps _detail) {
        if (null == _detail) {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_detail.name));
        if (null != _m_wtIconWnd) {
            _m_wtIconWnd.setTexture(_detail.icon);
        }

        // The translated refresh strings take the seconds values as format arguments, not
        // preformatted text.
        ALUGUICommon.setLabelTxt(wnd.txtRefreshTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*dungeon_creeps_point_refresh_time", _detail.refresh_time_sec));
        ALUGUICommon.setLabelTxt(wnd.txtRefreshInterval, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*dungeon_creeps_point_refresh_interval", _detail.refresh_interval_sec));
        ALUGUICommon.setLabelTxt(wnd.txtBeatReward, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_detail.beat_reward));

        return;
    }

    // ==================================
    // 其他 操作
    // ==================================
    private void _onClickCloseButton(GameObject _go) {
        hideWnd();
    }
}
