using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// A spectator seat of a custom room: the slot it shows and the head of the player on it. The
/// subclass shows the rest of the seat and wires its buttons.
/// </summary>
public abstract class _ATWCGGGUIWndCustomBattleSeatItem<_T_MONO> : _AWCCGGGUIBasicSubWnd<_T_MONO> where _T_MONO : _AALBasicUIWndMono
{
    private WCGGuiWndTexture _m_wHeadWnd = null;
    protected WCGCustomBattleSlotInfo _m_siSlotInfo = null;

    protected _ATWCGGGUIWndCustomBattleSeatItem(_T_MONO _wnd) : base(_wnd) { }

    // The view's head image.
    protected abstract RawImage _headImage { get; }

    // Wires the view's buttons.
    protected abstract void _initButtons();

    // Shows the seat; _member is the player on it, or null for an empty seat.
    protected abstract void _showSeat(WCGTeamMemberInfo _member);

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wHeadWnd)
        {
            _m_wHeadWnd.discardTexture();
        }
        _m_siSlotInfo = null;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wHeadWnd)
        {
            _m_wHeadWnd.discard();
        }
        _m_wHeadWnd = null;
        _m_siSlotInfo = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != _headImage)
        {
            _m_wHeadWnd = new WCGGuiWndTexture(_headImage);
        }
        _initButtons();
    }

    public void setSlotInfo(WCGCustomBattleSlotInfo _slotInfo)
    {
        _m_siSlotInfo = _slotInfo;
        if (null == wnd || null == _slotInfo)
        {
            return;
        }
        WCGTeamMemberInfo member = _slotInfo.IsHasPlayer ? _slotInfo.TeamMemberInfo : null;
        _showSeat(member);
        if (null != _m_wHeadWnd)
        {
            if (null != member)
            {
                _m_wHeadWnd.setTexture(member.PlayerIcon);
            }
            else
            {
                _m_wHeadWnd.discardTexture();
            }
        }
    }
}
