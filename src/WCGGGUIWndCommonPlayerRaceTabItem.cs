/*
 * Represents one race tab. Its race id comes from the mono, a click on btnSelect is forwarded to
 * clickDelegate with the tab itself, and setSelected drives the tab's toggle from outside. The
 * delegate is cleared on discard.
 */
using System;
using UnityEngine;


public class WCGGGUIWndCommonPlayerRaceTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonPlayerRaceTabItem>
{

    #region common
    Action<WCGGGUIWndCommonPlayerRaceTabItem> _m_dClickDelegate;
    #endregion


    #region spec
    ///Left to spec : catch etc
  

    #endregion


    #region local
    #endregion



    //==========================    
    public WCGGGUIWndCommonPlayerRaceTabItem(WCGGGUIMonoCommonPlayerRaceTabItem _wnd)
        : base (_wnd)
    {
        _m_dClickDelegate = null;
    }


    public Int64 RaceID
    {
        get
        {
            // Returns 0 when the mono is missing.
            return wnd == null ? 0 : wnd.raceId;
        }
    }

    public Action<WCGGGUIWndCommonPlayerRaceTabItem> clickDelegate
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

        // Clicks do nothing until clickDelegate is assigned.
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
            // Only sets isOn and does not call clickDelegate; only the button click reaches the
            // delegate.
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

    #endregion
}
