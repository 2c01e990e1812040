using System;
using GarvaFen;
using UnityEngine;

/// <summary>
/// A tab of the live list for one competition type: a tap reports the tab, the toggle shows
/// whether it is the selected one.
/// </summary>
public class WCGGGUIWndCompetitionTypeTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCompetitionTypeTabIetm>
{
    public Action<WCGGGUIWndCompetitionTypeTabItem> clickDelegate;

    public WCGGGUIWndCompetitionTypeTabItem(WCGGGUIMonoCompetitionTypeTabIetm _wnd) : base(_wnd) { }

    public EWCGLiveCompetitionType LiveCompetitionType
    {
        get { return null == wnd ? default(EWCGLiveCompetitionType) : wnd.liveCompetitionType; }
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        setSelected(false);
    }

    protected override void _onDiscard()
    {
        clickDelegate = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelect);
    }

    public void setSelected(bool _isSelect)
    {
        if (null == wnd || null == wnd.tgeSelect)
        {
            return;
        }
        wnd.tgeSelect.isOn = _isSelect;
    }

    private void _onClickSelect(GameObject _go)
    {
        if (null != clickDelegate)
        {
            clickDelegate(this);
        }
    }
}
