/*
 * Shows a detail panel for one team skill. showWnd fills the name, icon and description from a
 * WCGTeamSkillRefObj before showing the panel, and the close button hides it. The icon wrapper is
 * created in init only when the prefab has an icon, loses its texture on reset and is discarded on
 * discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndTeamSkillDetail : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTeamSkillDetail>
{
    // 对象成员变量
    private WCGGuiWndSprite _m_wtIconWnd = null;

    // ==================================
    // 构造 && 析构 操作
    // ==================================
    public WCGGGUIWndTeamSkillDetail(WCGGGUIMonoTeamSkillDetail _wnd) : base(_wnd) {    

    }

    // ==================================
    // 继承 && 重载 操作
    // ==================================
    protected override void _onShowWnd() {        
    }

    protected override void _onHideWnd() {        
    }

    /// <summary>
    /// Reset keeps the wrapper, so the next setTexture can reuse it.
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
            _m_wtIconWnd = new WCGGuiWndSprite(wnd.icon);
        }        
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);
    }

    // ==================================
    // 对外操作
    // ==================================
    public void showWnd(WCGTeamSkillRefObj _detail) {
        // The data is set before the panel is shown. A null skill keeps the previous text, and the
        // panel still opens.
        _setDetail(_detail);

        base.showWnd();
    }

    private void _setDetail(WCGTeamSkillRefObj _detail) {
        if (null == _detail) {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_detail.name));
        if (null != _m_wtIconWnd) {
            _m_wtIconWnd.setTexture(_detail.skill_icon);
        }
        // desc_args supplies the format arguments for the translated desc text, so its order must
        // match the placeholders in that text.
        ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_detail.desc, _detail.desc_args.ToArray()));

        return;
    }

    // ==================================
    // 其他 操作
    // ==================================
    private void _onClickCloseButton(GameObject _go) {
        hideWnd();
    }
}
