/*
 * Represents one team-configuration tab. It exposes the configuration id stored on its mono,
 * forwards clicks on btnSelect to clickDelegate with itself as argument, and lets the owner set
 * its toggle. clickSelectButton lets code trigger the same path as a user click.
 */
using System;
using UnityEngine;


public class WCGGGUIWndCommonTeamConfigTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonTeamConfigTabItem>
{

    #region common
    Action<WCGGGUIWndCommonTeamConfigTabItem> _m_dClickDelegate;
    #endregion


    #region spec
    ///Left to spec : catch etc
   

    #endregion


    #region local
   
    #endregion



    //==========================    
    public WCGGGUIWndCommonTeamConfigTabItem(WCGGGUIMonoCommonTeamConfigTabItem _wnd)
        : base (_wnd)
    {
        _m_dClickDelegate = null;
    }


    public Int64 TeamConfigID
    {
        get
        {
            // Returns 0 when the mono is missing.
            return wnd == null ? 0 : wnd.teamConfigID;
        }
    }

    public Action<WCGGGUIWndCommonTeamConfigTabItem> clickDelegate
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



    //callback func
    //////////////////////////////////////////////////////////////////////////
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
        _m_dClickDelegate = null;
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }
    //////////////////////////////////////////////////////////////////////////
    // 外部方法
    public void setSelected(
        bool _isSelect
        )
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.tgeSelect)
        {
            // Changing isOn does not call clickDelegate; only the button click or
            // clickSelectButton does.
            wnd.tgeSelect.isOn = _isSelect;
        }

    }


    #region button logic

    private void _onClickSelectButton(GameObject _go)
    {
        if (null != _m_dClickDelegate)
        {
            _m_dClickDelegate(this);

        }
    }
    public void clickSelectButton()
    {
        // Passes null for the GameObject, which _onClickSelectButton never reads; if no delegate
        // is set, nothing happens.
        this._onClickSelectButton(null);
    }

    #endregion

 
}
