/*
 * A selectable tab entry in the card group configuration screen. At init its select button is
 * wired to forward clicks to whatever clickDelegate the owner has set, passing the tab itself so
 * one handler can serve many tabs. setSelected changes only the toggle's visual state and never
 * raises the delegate.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 配置卡牌组界面，单个组件Item
/// </summary>
public class WCGGGUIWndCommonBattleTechnologyTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonBattleTechnologyTabItem>
{
    /// <summary>
    /// Null until the owner assigns it; clicks before then are ignored.
    /// </summary>
    private Action<WCGGGUIWndCommonBattleTechnologyTabItem> _m_dClickDelegate;
    
    public WCGGGUIWndCommonBattleTechnologyTabItem(WCGGGUIMonoCommonBattleTechnologyTabItem _wnd) : base(_wnd)
    {
        _m_dClickDelegate = null;
    }

    public Action<WCGGGUIWndCommonBattleTechnologyTabItem> clickDelegate
    {
        get { return _m_dClickDelegate; }
        set { _m_dClickDelegate = value; }
    }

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

    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        //单击事件
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }
    
    /// <summary>
    /// 设置状态
    /// </summary>
    public void setSelected(bool _isSelect)
    {
        if (null == wnd)
        {
            return;
        }

        // A prefab without the toggle shows no selection state, and the call does nothing.
        if (null != wnd.tgeSelect)
        {
            wnd.tgeSelect.isOn = _isSelect;
        }
    }
    
    /// <summary>
    /// 点击选择item事件，回调点击委托
    /// </summary>
    private void _onClickSelectButton(GameObject _go)
    {
        // The delegate is read at click time, so reassigning it after init takes effect for later
        // clicks.
        if (_m_dClickDelegate != null)
        {
            _m_dClickDelegate(this);
        }
    }
}
