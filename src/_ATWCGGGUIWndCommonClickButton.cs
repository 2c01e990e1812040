/*
 * Base for simple click buttons: init binds the mono's select button to a virtual handler that
 * invokes clickDelegate. clickSelectButton triggers the same handler from code, passing null as
 * the clicked object. Subclasses override the handler to report their own data.
 */
using UnityEngine;
using GarvaFen;
using System;

//普通按钮
public class _ATWCGGGUIWndCommonClickButton<T> : _AWCCGGGUIBasicSubWnd<T>
    where T: WCGGGUIMonoCommonClickButton
{
    private Action _m_dClickDelegate;
    public Action clickDelegate { get { return _m_dClickDelegate; } }

    public _ATWCGGGUIWndCommonClickButton(T _wnd) : base(_wnd) { _m_dClickDelegate = null; }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { _m_dClickDelegate = null; }
    protected override void _onDiscard() { _m_dClickDelegate = null; }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        _m_dClickDelegate = null;
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    /// <summary>
    /// Overriding this without calling base means clickDelegate is not invoked.
    /// </summary>
    virtual protected void _onClickSelectButton(GameObject _go)
    {
        if (null != this._m_dClickDelegate)
            this._m_dClickDelegate();
    }

    /// <summary>
    /// Passes null for the clicked object, so overrides must not depend on it.
    /// </summary>
    public void clickSelectButton() { _onClickSelectButton(null); }
}
