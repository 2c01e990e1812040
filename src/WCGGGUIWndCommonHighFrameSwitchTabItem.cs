/*
 * Wraps one selectable option tab. Init binds the select button to a handler that hands this item
 * to clickDelegate, and setSelected drives the toggle's on state from outside. Open reads the
 * mono's open flag and is false when no mono is attached.
 */
using UnityEngine;
using System;

//画质选项卡item
public class WCGGGUIWndCommonHighFrameSwitchTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonHighFrameSwitchTabItem>
{
    private Action<WCGGGUIWndCommonHighFrameSwitchTabItem> _m_dClickDelegate;

    public WCGGGUIWndCommonHighFrameSwitchTabItem(WCGGGUIMonoCommonHighFrameSwitchTabItem _wnd) : base(_wnd)
    {
        _m_dClickDelegate = null;
    }
    //现在是否打开
    public bool Open {get{return null!=wnd? wnd.open: false;}}
    //却换选项的回调函数
    public Action<WCGGGUIWndCommonHighFrameSwitchTabItem> clickDelegate {get{return _m_dClickDelegate;} set{_m_dClickDelegate = value;}}

    protected override void _onShowWnd()
    {
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {

    }
    protected override void _onDiscard()
    {
        // Clearing the delegate on discard releases the owner it points to.
        this._m_dClickDelegate = null;
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect,_onClickSelectButton);
    }
    public void setSelected(bool _isSelect)
    {
        if (null == wnd)
            return;
        if (null != wnd.tgeSelect)
        {
            // Setting isOn does not call clickDelegate, which is tied only to btnSelect, so the
            // owner can sync every tab after one click.
            wnd.tgeSelect.isOn = _isSelect;
        }
    }
    /// <summary>
    /// Passes the item itself, so one handler can tell which tab was chosen.
    /// </summary>
    private void _onClickSelectButton(GameObject _go)
    {
        if (null != this._m_dClickDelegate)
            this._m_dClickDelegate(this);
    }
}
