/*
 * One row of the surrender progress grid. It enables one of two images depending on whether a team
 * accepted surrender. It stores that team so the grid can find the row again. Sprite wrappers for
 * both images are created at init. Reset releases only their textures, and discard destroys the
 * wrappers.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 投降进度单项窗口
/// </summary>
public class WCGGGUIWndBattleSurrenderGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleSurrenderGridItem>
{
    WCGGuiWndSprite _m_wSurrenderStateImage;
    WCGGuiWndSprite _m_wUnsurrenderStateImage;

    private WCGBattleTeam _m_battleTeam;

    public WCGGGUIWndBattleSurrenderGridItem(WCGGGUIMonoBattleSurrenderGridItem _wnd)
        : base(_wnd)
    {

    }

    public WCGBattleTeam Team
    {
        get { return _m_battleTeam; }
    }

    protected override void _onDiscard()
    {
        if (_m_wSurrenderStateImage != null)
            _m_wSurrenderStateImage.discard();
        _m_wSurrenderStateImage = null;
        if (_m_wUnsurrenderStateImage != null)
            _m_wUnsurrenderStateImage.discard();
        _m_wUnsurrenderStateImage = null;
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        // Reset releases the textures but keeps the wrappers for reuse. Only _onDiscard drops the
        // wrappers.
        if (null != _m_wSurrenderStateImage)
            _m_wSurrenderStateImage.discardTexture();
        if (null != _m_wUnsurrenderStateImage)
            _m_wUnsurrenderStateImage.discardTexture();
    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        _m_wSurrenderStateImage = new WCGGuiWndSprite(wnd.surrenderStateImage);
        _m_wUnsurrenderStateImage = new WCGGuiWndSprite(wnd.unsurrenderStateImage);        
    }

    public void setSurrenderState(WCGBattleTeam _team, bool _isSurrender)
    {
        if (null == wnd)
            return;
        // The team is stored only once the mono exists. If the mono is missing, Team stays as it
        // was and the grid's duplicate check will not find this team.
        _m_battleTeam = _team;
        // The two images always take opposite states, so exactly one of them is visible.
        ALUGUICommon.setGameObjEnable(wnd.surrenderStateImage, _isSurrender);
        ALUGUICommon.setGameObjEnable(wnd.unsurrenderStateImage, !_isSurrender);
    }
}
