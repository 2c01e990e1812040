/*
 * Shows one player in a ready-check column and keeps the row's ready mark in step with that
 * player's record. setPlayer stores the record, subscribes to its ReadyStateChg event and applies
 * the current state at once. It then sets the self and camp marks and the head icon. The icon
 * sub-window exists only if the mono had one at init.
 */
using UnityEngine;

using GarvaFen;

public class WCGGGUIWndCheckReadyItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCheckReadyItem>
{
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;

    private LANRARIAMatchSearchPlayerInfo _m_dPlayerInfo;

    public WCGGGUIWndCheckReadyItem(WCGGGUIMonoCheckReadyItem _wnd) : base(_wnd) { }

    public LANRARIAMatchSearchPlayerInfo PlayerInfo
    {
        get{return _m_dPlayerInfo;}
    }

    protected override void _onDiscard()
    {
        _m_dPlayerInfo.ReadyStateChg -= _onPlayerReadyStateChg;
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onWndInitDone()
    {
        if(wnd != null && wnd.playerIcon != null)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        }
    }

    public void setPlayer(LANRARIAMatchSearchPlayerInfo _playerInfo, bool _selfCamp)
    {
        if(_playerInfo == null)
        {
            return;
        }
        _m_dPlayerInfo = _playerInfo;
        _m_dPlayerInfo.ReadyStateChg += _onPlayerReadyStateChg;
        // Called directly once so the row shows the present ready state without waiting for the
        // next change event.
        _onPlayerReadyStateChg(_m_dPlayerInfo.IsReady);

        if (wnd != null)
        {
            wnd.setSelfShow(_playerInfo.IsSelf);
            wnd.setSlefCampShow(_selfCamp);
        }
        if(_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.setPlayerHead(_playerInfo.PlayerIcon, _playerInfo.iconBgk);
        }
    }

    /// <summary>
    /// Handles both the first call from setPlayer and later events. For the local player it also
    /// passes the state to the shared ready-check window, which updates that window's own ready
    /// display.
    /// </summary>
    void _onPlayerReadyStateChg(bool _ready)
    {
        if (null == wnd)
        {
            return;
        }
        wnd.setReady(_ready);
        if (_m_dPlayerInfo != null && _m_dPlayerInfo.IsSelf)
        {
            WCGGGUIWndMatchSearchCheckReady.instance.setReady(_ready);
        }
    }
}
