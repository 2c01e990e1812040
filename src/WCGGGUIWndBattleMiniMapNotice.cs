/*
 * Holds one minimap notice marker. Init copies the jump flag and region range from the view,
 * setUIPositon moves the marker and remembers the position, and releaseTip hands the notice back
 * through a callback the owner assigns. Reset and discard both clear that callback, so the owner
 * has to assign it again after each reset before releaseTip has any effect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndBattleMiniMapNotice : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleMiniMapNotice>
{
    private System.Action<WCGGGUIWndBattleMiniMapNotice> _m_aPushTipItemDelegate;       // 释放Tips通知

    /// <summary>
    /// Only updated by setUIPositon; getUIPos returns the last value passed there, not the
    /// transform's live position.
    /// </summary>
    private Vector2 _m_vPosition;           // 通知小红点的位置
    private bool _m_bIsJumpTipRegion;
    private float _m_fRegionRange;

    // Const function -------------------------
    public WCGGGUIWndBattleMiniMapNotice(WCGGGUIMonoBattleMiniMapNotice _wnd) : base(_wnd)
    {
    }
    // member function ------------------------

    public System.Action<WCGGGUIWndBattleMiniMapNotice> PushTipItemDelegate
    {
        get
        {
            return _m_aPushTipItemDelegate;
        }

        set
        {
            _m_aPushTipItemDelegate = value;
        }
    }

    protected override void _onDiscard()
    {
        _m_aPushTipItemDelegate = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        _m_aPushTipItemDelegate = null;
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Copied once from the view at init; later changes on the view are not picked up by
        // getIsJump or getTipRange.
        _m_bIsJumpTipRegion = wnd.isJumpTipRegion;
        _m_fRegionRange = wnd.regionRange;
    }

    public Vector2 getUIPos()
    {
        return _m_vPosition;
    }

    public bool getIsJump()
    {
        return _m_bIsJumpTipRegion;
    }

    public float getTipRange()
    {
        return _m_fRegionRange;
    }

    public void releaseTip()
    {
        if (null != _m_aPushTipItemDelegate)
        {
            // The callback receives this notice itself, so one handler can serve many notices.
            _m_aPushTipItemDelegate(this);
        }
    }

    public void setUIPositon(Vector2 _position)
    {
        _m_vPosition = _position;
        ALUGUICommon.setUIPos(rectTransform, _position);
    }

    public void animationPlay(bool _show)
    {
        if (wnd == null || wnd.anim == null)
        {
            return;
        }

        if (_show)
        {
            // The component is enabled before Play and disabled after Stop, so a stopped notice
            // leaves its animation component off.
            wnd.anim.enabled = true;
            wnd.anim.Play();
        }
        else
        {
            wnd.anim.Stop();
            wnd.anim.enabled = false;
        }
    }
}
