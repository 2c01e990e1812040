/*
 * Wraps one platform button of the share bar. At init it reads the platform type from its window
 * and wires the button. A click passes that type to the constructor's callback, which discard
 * clears so later clicks do nothing.
 */
using UnityEngine;
using System;

public class WCGGGUIWndCommonShareBarItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonShareBarItem>
{
    /// <summary>
    /// Stays NONE if the window is missing at init.
    /// </summary>
    EWCGAppSharePlatformType m_eSharePlatformType = EWCGAppSharePlatformType.NONE;
    Action<EWCGAppSharePlatformType> m_dOnClickDelegate = null;
    public WCGGGUIWndCommonShareBarItem(WCGGGUIMonoCommonShareBarItem _wnd,Action<EWCGAppSharePlatformType> _onClickBtnCallBack) : base(_wnd)
    {
        m_dOnClickDelegate = _onClickBtnCallBack;
    }
    protected override void _onDiscard()
    {
        m_dOnClickDelegate = null;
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
        if(null == wnd)
        {
            return;
        }
        if(null != wnd.shareBtn)
        {
            GarvaFen.ALUGUICommon.combineBtnClick(wnd.shareBtn, _onClickBtn);
        }
        m_eSharePlatformType = wnd.sharePlatformType;
    }
    void _onClickBtn(GameObject _go)
    {
        if(m_dOnClickDelegate != null)
        {
            m_dOnClickDelegate(m_eSharePlatformType);
        }
    }
}
