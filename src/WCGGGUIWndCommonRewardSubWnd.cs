/*
 * A reward entry whose picture is held in a WCGGuiWndTexture wrapper, created at init only when
 * the prefab has a reward picture. Reset releases the picture's texture but keeps the wrapper;
 * discard releases the wrapper and clears the reference.
 */
using System;
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;

/// <summary>
/// UI部分的奖励条目
/// </summary>
public class WCGGGUIWndCommonRewardSubWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonRewardItem>
{
    /// <summary>
    /// Public, and null when the prefab has no rewardPic, so callers need to check it before using
    /// it.
    /// </summary>
    public WCGGuiWndTexture _m_wtRewardPicWnd;
    public WCGGGUIWndCommonRewardSubWnd(WCGGGUIMonoCommonRewardItem _wnd) : base(_wnd)
    {

    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        if (_m_wtRewardPicWnd != null)
        {
            _m_wtRewardPicWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wtRewardPicWnd != null)
        {
            _m_wtRewardPicWnd.discard();
        }
        _m_wtRewardPicWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.rewardPic)
        {
            _m_wtRewardPicWnd = new WCGGuiWndTexture(wnd.rewardPic);
        }
    }
    
    public void setRewardRef()
    {

    }
}
