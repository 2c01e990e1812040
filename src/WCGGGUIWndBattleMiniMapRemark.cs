/*
 * Shows or hides a minimap remark by setting its view's scale to 1 or 0 and starting or stopping
 * its animation at the same time. A group ID is passed straight to the view to pick the colour.
 * Every lifecycle hook is empty, so the remark keeps no state of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndBattleMiniMapRemark : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleMiniMapRemark>
{
    // Const function -------------------------
    public WCGGGUIWndBattleMiniMapRemark(WCGGGUIMonoBattleMiniMapRemark _wnd) : base(_wnd)
    {
    }
    // member function ------------------------

    protected override void _onDiscard()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
    }

    public void showRemark()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, 1f);
        _showAnimation();
    }

    public void hideRemark()
    {
        if (null == wnd)
        {
            return;
        }
        // Scale 0 hides the remark without deactivating it, so showRemark only has to restore
        // scale 1 and restart the animation.
        ALUGUICommon.setUIObjScale(wnd, 0f);
        _stopAnimation();
    }

    protected void _showAnimation()
    {
        if (wnd == null || wnd.anim == null)
        {
            return;
        }

        wnd.anim.enabled = true;
        wnd.anim.Play();
    }

    protected void _stopAnimation()
    {
        if (wnd == null || wnd.anim == null)
        {
            return;
        }
        wnd.anim.Stop();
        wnd.anim.enabled = false;
    }

    public void setGroupColor(long _groupID)
    {
        if (wnd != null)
        {
            wnd.setColor(_groupID);
        }
    }
}
