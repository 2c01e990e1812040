/*
 * Drives one pooled kill tip that shows a killer portrait and a victim portrait, then plays one of
 * three destroy animations. The owner calls showTowerAnim, showBaseAnim or showNormalUnitAnim.
 * Each one sets both portraits, sets whether the score logo is visible, shows the window and fires
 * a trigger on the matching Animator. Texture wrappers are built once in _onWndInitDone, and only
 * for the portrait images the mono has, so every later texture step skips a missing one.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleAnimTipItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleAnimTip> {
    private WCGGuiWndTexture _m_wKillerHeadSpriteWnd;
    private WCGGuiWndTexture _m_wBeKillerHeadSpriteWnd;
    public WCGGGUIWndBattleAnimTipItem(WCGGGUIMonoBattleAnimTip _wnd)
        : base(_wnd) {

    }
    protected override void _onShowWnd() {

    }

    protected override void _onHideWnd() {

    }

    /// <summary>
    /// Drops the loaded portraits but keeps the wrappers, so a reused tip can take new textures
    /// without rebuilding them.
    /// </summary>
    protected override void _onReset() {
        if (_m_wKillerHeadSpriteWnd != null) {
            _m_wKillerHeadSpriteWnd.discardTexture();
        }
        if (_m_wBeKillerHeadSpriteWnd != null) {
            _m_wBeKillerHeadSpriteWnd.discardTexture();
        }
    }

    protected override void _onDiscard() {
        if (_m_wKillerHeadSpriteWnd != null) {
            _m_wKillerHeadSpriteWnd.discardTexture();
        }
        if (_m_wBeKillerHeadSpriteWnd != null) {
            _m_wBeKillerHeadSpriteWnd.discardTexture();
        }

        // Unlike a reset, discard also drops the wrappers, so this tip sets no portraits until
        // _onWndInitDone runs again.
        _m_wKillerHeadSpriteWnd = null;
        _m_wBeKillerHeadSpriteWnd = null;
    }

    protected override void _onWndInitDone() {
        if (wnd.killerHeadPic != null)
            _m_wKillerHeadSpriteWnd = new WCGGuiWndTexture(wnd.killerHeadPic);

        if (wnd.beKillerHeadPic != null)
            _m_wBeKillerHeadSpriteWnd = new WCGGuiWndTexture(wnd.beKillerHeadPic);
    }

    public void showTowerAnim(WCGGTextureIndex _killer, WCGGTextureIndex _beKiller) {
        if (null == wnd)
            return;
        _setSpriteWndTexture(_killer, _beKiller);
        // Only the tower tip shows the score logo. The base and normal tips hide it, so a reused
        // item never keeps the logo from an earlier tower tip.
        ALUGUICommon.setGameObjEnable(wnd.scoreLogoImage);
        showWnd();
        setTowerAnimTrigger("towerDestroy");
    }

    public void showBaseAnim(WCGGTextureIndex _killer, WCGGTextureIndex _beKiller) {
        if (null == wnd)
            return;
        _setSpriteWndTexture(_killer, _beKiller);
        ALUGUICommon.setGameObjDisable(wnd.scoreLogoImage);
        showWnd();
        setBaseAnimTrigger("baseDestroy");
    }

    public void showNormalUnitAnim(WCGGTextureIndex _killer, WCGGTextureIndex _beKiller) {
        if (null == wnd)
            return;
        _setSpriteWndTexture(_killer, _beKiller);
        ALUGUICommon.setGameObjDisable(wnd.scoreLogoImage);
        showWnd();
        setNormalAnimTrigger("normalDestroy");
    }

    void _setSpriteWndTexture(WCGGTextureIndex _killer, WCGGTextureIndex _beKiller) {
        if (_m_wKillerHeadSpriteWnd != null)
            _m_wKillerHeadSpriteWnd.setTexture(_killer);
        if (_m_wBeKillerHeadSpriteWnd != null)
            _m_wBeKillerHeadSpriteWnd.setTexture(_beKiller);
    }

    void setBaseAnimTrigger(string _trigger) {
        if (wnd != null && wnd.baseDestroyAnim != null)
            wnd.baseDestroyAnim.SetTrigger(_trigger);
    }

    void setTowerAnimTrigger(string _trigger) {
        if (wnd != null && wnd.towerDestroyAnim != null)
            wnd.towerDestroyAnim.SetTrigger(_trigger);
    }

    void setNormalAnimTrigger(string _trigger)
    {
        if (wnd != null && wnd.normalBuildDestroyAnim != null)
            wnd.normalBuildDestroyAnim.SetTrigger(_trigger);
    }
}
