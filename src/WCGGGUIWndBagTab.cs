/*
 * A bag category tab with a normal or highlighted look. It passes clicks to the registered
 * handlers with itself as the argument. It also shows a red-tip count that it fetches from the bag
 * red-tip manager for its classif.
 */
using System;
using UnityEngine;
using GarvaFen;
using Common;

public class WCGGGUIWndBagTab : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBagTab>
{
    Action<WCGGGUIWndBagTab> _m_dClickEvent;                // 点击事件
    WCGGGUIWndCommonRedTip _m_wRedTip;                      // 红点
    

    public WCGGGUIWndBagTab(WCGGGUIMonoBagTab _wnd) :
        base(_wnd)
    {
    }

    protected override void _onDiscard()
    {
        // With the handlers dropped, clicks after discard reach nobody.
        _m_dClickEvent = null;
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
        ALUGUICommon.combineBtnClick(wnd.btn, _onTabClick);

        if (null != wnd.redTip)
        {
            _m_wRedTip = new WCGGGUIWndCommonRedTip(wnd.redTip);
            _m_wRedTip.showRedTipNum(0);
        }
        // Tabs start unselected and with a red-tip count of 0 until refreshRedTip is called.
        setToggleState(false); 
    }

    void _onTabClick(GameObject _btn)
    {
        if (null != _m_dClickEvent)
        {
            _m_dClickEvent(this);
        }
    }

    public void setToggleState(bool _isSelected)
    {
        if (null != wnd.normal)
        {
        // Normal and highlight are kept mutually exclusive; each is skipped if it is not assigned.
        ALUGUICommon.setGameObjEnable(wnd.normal, !_isSelected);
        }
        if (null != wnd.highlight)
        {
            ALUGUICommon.setGameObjEnable(wnd.highlight, _isSelected);
        }
    }

    public void regClickEvent(Action<WCGGGUIWndBagTab> _event)
    {
        if (null == _event)
        {
            return;
        }
        // Handlers accumulate into a multicast delegate, so registering the same handler twice
        // makes it run twice per click.
        if (null == _m_dClickEvent)
        {
            _m_dClickEvent = _event;
        }
        else
        {
            _m_dClickEvent += _event;
        }
    }

    public void refreshRedTip()
    {
        if (null == wnd)
        {
            return;
        }

        int num = WCGSingleton<WCGBagRedTipMgr>.instance.getTabRedTipNum(wnd.classif);
        if (null != _m_wRedTip)
        {
            _m_wRedTip.showRedTipNum(num);
        }
    }
}
