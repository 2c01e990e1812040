/*
 * Drives one battle trigger tip. showTrigger scales the view to 1, starts its animation and stores
 * a release callback. hideTrigger scales it to 0, stops the animation and drops the callback.
 * releaseTip passes the tip itself to that callback, so it only has an effect between a
 * showTrigger and the next hideTrigger, reset or discard. Init copies the jump flag and region
 * range from the view, and setUIPos records the last position it applied.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndBattleTriggerTip : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleTriggerTip>
{
    private System.Action<WCGGGUIWndBattleTriggerTip> _m_aPushTipItemDelegate;           // 释放Tips通知

    private Vector2 _m_vPosition;           // 通知小红点的位置
    private bool _m_bIsJumpTipRegion;
    private float _m_fRegionRange;

    // Const function -------------------------
    public WCGGGUIWndBattleTriggerTip(WCGGGUIMonoBattleTriggerTip _wnd) : base(_wnd)
    {
    }
    // member function ------------------------
    protected override void _onShowWnd()
    {
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        _m_aPushTipItemDelegate = null;
    }
    protected override void _onDiscard()
    {
        _m_aPushTipItemDelegate = null;
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Read once at init; getIsJump and getTipRange return these copies.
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
            _m_aPushTipItemDelegate(this);
        }
    }

    public void setUIPos(Vector2 _pos)
    {
        ALUGUICommon.setUIPos(rectTransform, _pos);
        // Cached so that getUIPos returns the last position set here rather than reading the
        // transform.
        _m_vPosition = _pos;
    }

    /// <summary>
    /// 显示通知信息
    /// </summary>
    public void showTrigger(System.Action<WCGGGUIWndBattleTriggerTip> _pushDelegate)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, 1f);
        _animationPlay(true);
        // Stored only after the view check passes; with a null view the callback is not kept and
        // releaseTip does nothing.
        _m_aPushTipItemDelegate = _pushDelegate;
    }

    public void hideTrigger()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, 0f);
        _animationPlay(false);
        // Cleared on hide so that releasing a hidden tip cannot reach the previous owner.
        _m_aPushTipItemDelegate = null;
    }

    // 动画播放以及暂停
    protected void _animationPlay(bool _show)
    {
        if (wnd == null || wnd.anim == null)
        {
            return;
        }

        if (_show)
        {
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
