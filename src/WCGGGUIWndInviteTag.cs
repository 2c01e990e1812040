/*
 * One tab of the invite panel, tied to an invite type set on its mono; a click on the select
 * button, real or through clickSelectButton, passes the tab itself to clickDelegate so the handler
 * receives which tab was chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndInviteTag : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoInviteTag>
{
    public WCGGGUIWndInviteTag(WCGGGUIMonoInviteTag _wnd)
        : base(_wnd)
    {
        _m_dClickDelegate = null;
    }

    public EWCGInviteFriendType InviteType
    {
        // Falls back to FRIEND when the mono is missing.
        get { return (wnd == null ? EWCGInviteFriendType.FRIEND : wnd.inviteType); }
    }

    public System.Action<WCGGGUIWndInviteTag> clickDelegate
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
        _m_dClickDelegate = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    /// <summary>
    /// Only sets the toggle's state; it does not call clickDelegate.
    /// </summary>
    public void setSelected(bool _isSelect)
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.tgeSelect)
        {
            wnd.tgeSelect.isOn = _isSelect;
        }
    }

    private void _onClickSelectButton(GameObject _go)
    {
        if (_m_dClickDelegate != null)
        {
            _m_dClickDelegate(this);
        }
    }

    /// <summary>
    /// Runs the same path as a real click, with a null GameObject.
    /// </summary>
    public void clickSelectButton()
    {
        _onClickSelectButton(null);
    }

    private System.Action<WCGGGUIWndInviteTag> _m_dClickDelegate;
}
