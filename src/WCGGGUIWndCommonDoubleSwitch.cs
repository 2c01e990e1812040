/*
 * Drives a two-state switch that also has a slider. The closed-state object acts as the on button
 * and the open-state object as the off button. Each click rescales both objects to match the new
 * state and then reports that state through clickEvent. Slider value changes go to dragEvent
 * together with the current slider value. setState updates the visuals without firing either
 * event, so callers can restore a saved setting without triggering listeners.
 */
using UnityEngine;
using GarvaFen;
using System;

//状态切换按钮
class WCGGGUIWndCommonDoubleSwitch : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonDoubleSwitch>
{
    private Action<WCGGGUIWndCommonDoubleSwitch, bool> _m_dClickEvent;
    private Action<WCGGGUIWndCommonDoubleSwitch, float> _m_dDragEvent;


    public WCGGGUIWndCommonDoubleSwitch(WCGGGUIMonoCommonDoubleSwitch _wnd) : base(_wnd) { }

 
    //设置点击事件
    public Action<WCGGGUIWndCommonDoubleSwitch, bool> clickEvent { get { return _m_dClickEvent; } set { _m_dClickEvent = value; } }
    //设置抛动条事件
    public Action<WCGGGUIWndCommonDoubleSwitch, float> dragEvent { get { return _m_dDragEvent; } set { _m_dDragEvent = value; } }
    //销毁窗口回调方法
    protected override void _onDiscard()
    {
        _m_dClickEvent = null;
    }
    //隐藏窗口回调方法
    protected override void _onHideWnd() {}
    //重置窗口回调方法
    protected override void _onReset() {}
    //显示窗口回调方法
    protected override void _onShowWnd() {}
    //窗口初始化完成回调方法
    protected override void _onWndInitDone()
    {
        ALUGUICommon.combineBtnClick(wnd.closingStateGO, _turnOn);
        ALUGUICommon.combineBtnClick(wnd.openingStateGO, _turnOff);

        if (null != wnd)
        {
            wnd.setValueChgMethod(_dragDeal);
        }
    }
    //打开
    private void _turnOn(GameObject _btn)
    {
        // The visuals change before the listener runs, so a listener that inspects the objects
        // already sees the new state.
        setState(true);
        if(null != _m_dClickEvent)
            _m_dClickEvent(this,true);

    }
    //关闭
    private void _turnOff(GameObject _btn)
    {
        setState(false);
        if (null != _m_dClickEvent)
            _m_dClickEvent(this, false);

    }
    //拖动
    private void _dragDeal()
    {
        // Reports nothing when the mono or its slider is missing.
        if (null == wnd || null == wnd.sld)
            return;
        if (null != _m_dDragEvent)
            _m_dDragEvent(this,wnd.sld.value);
    }


    //设置状态显示
    public void setState(bool _isOpen)
    {
        // Exactly one of the two objects gets scale 1: true gives opening 1 and closing 0, and
        // false gives the reverse.
        ALUGUICommon.setUIObjScale(wnd.openingStateGO, _isOpen ? 1 : 0);
        ALUGUICommon.setUIObjScale(wnd.closingStateGO, _isOpen ? 0 : 1);
    }

    public void setState(bool _isOpen,float _volue)
    {
        ALUGUICommon.setUIObjScale(wnd.openingStateGO, _isOpen ? 1 : 0);
        ALUGUICommon.setUIObjScale(wnd.closingStateGO, _isOpen ? 0 : 1);
        // Also moves the slider, so a state and a value can be restored in one call.
        ALUGUICommon.setSliderScale(wnd.sld, _volue);
    }
}
