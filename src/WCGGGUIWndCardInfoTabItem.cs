/*
 * Wraps one tab button in a card detail tab bar. A click, or a call to clickSelectButton, passes
 * the item to a delegate set by the owning window, and setSelected drives the highlight toggle.
 * showWnd and hideWnd do nothing, so the owning window controls visibility.
 */
using GarvaFen;

using System;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 卡牌详情Tab子项页签
/// </summary>
public class WCGGGUIWndCardInfoTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardInfoTabItem>
{
    // 子物体点击事件
    private Action<WCGGGUIWndCardInfoTabItem> _m_dClickDelegate = null;

    public WCGGGUIWndCardInfoTabItem(WCGGGUIMonoCardInfoTabItem _wnd) : base(_wnd)
    {
        _m_dClickDelegate = null;
    }
    public Action<WCGGGUIWndCardInfoTabItem> clickDelegate
    {
        get
        {
            return _m_dClickDelegate;
        }
        set
        {
            _m_dClickDelegate = value;
        }
    }

    //---------------------------------------------------------

    // 显示窗口
    public override void showWnd()
    {
        // 这个窗口的显示由父窗口控制
    }

    // 隐藏窗口
    public override void hideWnd()
    {
        // 这个窗口的隐藏由父窗口控制
    }

    //---------------------------------------------------------

    // 显示窗口回调虚拟函数
    protected override void _onShowWnd()
    {
    }
    // 隐藏窗口回调虚拟函数
    protected override void _onHideWnd()
    {
    }
    // 重置窗口数据回调虚拟函数
    protected override void _onReset()
    {
        // Reset and discard both drop the delegate, so the owner has to assign clickDelegate again
        // after a reset.
        _m_dClickDelegate = null;
    }
    // 销毁窗口数据回调虚拟函数
    protected override void _onDiscard()
    {
        _m_dClickDelegate = null;
    }
    // 初始化mono对象完成回调函数
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        // 初始化界面事件回调
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    //---------------------------------------------------------

    // 高亮选中
    public void setSelected(bool _isSelect)
    {
        // Nothing happens when the mono or its toggle is missing.
        if (null == wnd)
            return;

        if (null != wnd.tgeSelect)
            wnd.tgeSelect.isOn = _isSelect;
    }

    //---------------------------------------------------------

    // 选择按钮
    private void _onClickSelectButton(GameObject _go)
    {
        // The item passes itself so one handler can serve every tab and tell which one was
        // pressed.
        if (null != _m_dClickDelegate)
            _m_dClickDelegate(this);
    }

    //---------------------------------------------------------

    public void clickSelectButton()
    {
        // Lets code trigger the same delegate as a click, passing a null GameObject.
        _onClickSelectButton(null);
    }
}
