/*
 * Singleton loading overlay on the addition layer whose animator is toggled between expanded and
 * collapsed states. Each call can schedule a callback to run after the window's expandTime. A
 * texture that loads itself is created for the logo when window init finishes and is discarded
 * with the window; show, hide and reset do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using GarvaFen;

public class WCGGGUIWndLoadingMist : _AWCGGGUIBasicWnd<WCGGGUIMonoLoadingMist>
{
    #region _CSGBasicUIWnd
    private static WCGGGUIWndLoadingMist _g_instance = new WCGGGUIWndLoadingMist();
    public static WCGGGUIWndLoadingMist instance
    {
        get 
        {
            if (WCGGGUIWndLoadingMist._g_instance == null)
            {
                WCGGGUIWndLoadingMist._g_instance = new WCGGGUIWndLoadingMist();
            }
            return WCGGGUIWndLoadingMist._g_instance;
        }
    }
    protected WCGGGUIWndLoadingMist() : base(EALUIWndLayer.ADDITION) { }
    #endregion
    protected override string _monoAssetPath { get { return WCGGGUIMonoLoadingMist.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoLoadingMist.objName; } }
    //-------------------------------------------------------------------
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    //-------------------------------------------------------------------
    private WCGAGUIWndAutoLoadTexture   _m_atAutoLogo;
    //-------------------------------------------------------------------
    protected override void _onShowWnd()
    {
    }
    //-------------------------------------------------------------------
    protected override void _onHideWnd()
    {
    }
    //-------------------------------------------------------------------
    protected override void _onReset()
    {
        
    }
    //-------------------------------------------------------------------
    protected override void _onDiscard()
    {
        // Discard is the only place the logo texture is released; reset leaves it loaded.
        if (_m_atAutoLogo != null)
        {
            _m_atAutoLogo.discard();
        }
        _m_atAutoLogo = null;
    }
    //-------------------------------------------------------------------
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.autoLoadLogo)
        {
            _m_atAutoLogo = new WCGAGUIWndAutoLoadTexture(wnd.autoLoadLogo);
        }
    }
    //-------------------------------------------------------------------
    public void playExpanding(Action _doneDelegate)
    {
        // Before the window object exists neither the animation nor the callback happens, so a
        // callback passed then is never called.
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.anim)
        {
            // Setting the animator's "isExpand" bool to true starts the expanded state;
            // playCollapsing sets the same bool to false.
            wnd.anim.SetBool("isExpand", true);
        }
        if (null != _doneDelegate)
        {
            // The callback is queued as a mono task after wnd.expandTime, a timer that does not
            // depend on the animation finishing, and it is queued even when the window has no
            // animator.
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneDelegate), wnd.expandTime);
        }
    }
    public void playCollapsing(Action _doneDelegate)
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.anim)
        {
            wnd.anim.SetBool("isExpand", false);
        }
        if (null != _doneDelegate)
        {
            // Collapsing waits the same expandTime as expanding before the callback runs; there is
            // no separate collapse duration.
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneDelegate), wnd.expandTime);
        }
    }
}
