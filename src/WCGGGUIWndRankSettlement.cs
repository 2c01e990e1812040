/*
 * Wraps the rank settlement panel: a show fires the settlement trigger, the level sprite is set
 * through a wrapper made at init, and the level and point methods fire fixed trigger names on two
 * separate animators.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndRankSettlement : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoRankSettlement>
{
    private WCGGuiWndSprite _m_wRankLevelSpriteWnd = null;
    public WCGGGUIWndRankSettlement(WCGGGUIMonoRankSettlement _wnd) : base(_wnd) { }//Nothing todo now.

    protected override void _onShowWnd()
    {
        wnd.rankSettlementAnim.SetTrigger("settlement");
    }

    protected override void _onHideWnd()
    {
        //Nothing Todo Now.
    }

    protected override void _onReset()
    {
        // Reset only releases the texture and keeps the wrapper for reuse; discard drops the
        // wrapper.
        if (null != _m_wRankLevelSpriteWnd)
        {
            _m_wRankLevelSpriteWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wRankLevelSpriteWnd)
        {
            _m_wRankLevelSpriteWnd.discard();
        }
        _m_wRankLevelSpriteWnd = null;
    }

    protected override void _onWndInitDone()
    {
        // Creates the wrapper only once, even if init runs again.
        if (null == _m_wRankLevelSpriteWnd)
        {
            _m_wRankLevelSpriteWnd = new WCGGuiWndSprite(wnd.rankLevelSprite);
        }
    }

    public void rankLevelSpriteInit(WCGGSpriteIndex _rankLevelSprite)
    {
        // Needs _onWndInitDone to have run first, since the wrapper is made there.
        _m_wRankLevelSpriteWnd.setTexture(_rankLevelSprite);
    }

    public void rankLevelUp()
    {
        wnd.rankLevelChgAnim.SetTrigger("levelUp");
    }

    public void rankLevelDown()
    {
        wnd.rankLevelChgAnim.SetTrigger("levelDown");
    }

    public void rankPointAdd()
    {
        wnd.rankPointChgAnim.SetTrigger("pointAdd");
    }

    public void rankPointReduce()
    {
        wnd.rankPointChgAnim.SetTrigger("pointReduce");
    }

    public void setContinue(bool _isContinue)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setGameObjEnable(wnd.winContinue, _isContinue);
    }
}
