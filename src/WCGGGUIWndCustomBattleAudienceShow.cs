/*
 * Keeps the custom room's spectator seats on screen as a window singleton. On show it subscribes
 * to the team member manager's room, audience, slot exchange, online and ready events, then
 * redraws at once. On hide it removes the same handlers, so show and hide must stay paired. Each
 * redraw reads the audience group's slot list and pushes it into two grids built at load. The
 * audience button flips a local open flag and passes it to the ready window.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 自定义房间观战: the spectator seats of the custom room the team is in, kept up to date with the
/// room; the audience button opens or folds the spectator part of the ready window.
/// </summary>
public class WCGGGUIWndCustomBattleAudienceShow : _AWCGGGUIBasicWnd<WCGGGUIMonoCustomAudienceShow>
{
    /// <summary>
    /// Created eagerly; the getter only builds a new one if the field has become null.
    /// </summary>
    private static WCGGGUIWndCustomBattleAudienceShow _g_instance = new WCGGGUIWndCustomBattleAudienceShow();
    public static WCGGGUIWndCustomBattleAudienceShow instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCustomBattleAudienceShow();
            }
            return _g_instance;
        }
    }

    private WCGGGUIWndCustomBattleAudienceGrid _m_wAudienceGrid = null;
    private WCGGGUIWndCustomBattleOutAudienceGrid _m_wOutAudienceGrid = null;
    /// <summary>
    /// The last value sent to the ready window for its spectator part; only the audience button
    /// flips it, and reset sets it back to false.
    /// </summary>
    private bool _m_bIsAudienceViewOpen = false;

    protected WCGGGUIWndCustomBattleAudienceShow() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCustomAudienceShow.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCustomAudienceShow.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        WCGCustomBattleTeamMemberMgr memberMgr = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
        memberMgr.onCustomRoomInfoChg += _refreshWnd;
        memberMgr.onAudienceAddRoom += _refreshWnd;
        memberMgr.onAudienceLeaveRoom += _refreshWnd;
        memberMgr.onExchangeSlot += _refreshWnd;
        memberMgr.onTeamMembetOnlineStateChg += _refreshWnd;
        memberMgr.onMemberReadyStateChg += _onMemberReadyStateChg;
        // The events report only later changes, so the current room is drawn once here.
        _refreshWnd();
    }

    /// <summary>
    /// Removes exactly the handlers added on show; a handler left attached would keep redrawing the
    /// hidden window on every room event.
    /// </summary>
    protected override void _onHideWnd()
    {
        WCGCustomBattleTeamMemberMgr memberMgr = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
        memberMgr.onCustomRoomInfoChg -= _refreshWnd;
        memberMgr.onAudienceAddRoom -= _refreshWnd;
        memberMgr.onAudienceLeaveRoom -= _refreshWnd;
        memberMgr.onExchangeSlot -= _refreshWnd;
        memberMgr.onTeamMembetOnlineStateChg -= _refreshWnd;
        memberMgr.onMemberReadyStateChg -= _onMemberReadyStateChg;
    }

    protected override void _onReset()
    {
        if (null != _m_wAudienceGrid)
        {
            _m_wAudienceGrid.resetWnd();
        }
        if (null != _m_wOutAudienceGrid)
        {
            _m_wOutAudienceGrid.resetWnd();
        }
        // Folds the flag back so the next tap sends open; the ready window itself is not told
        // here.
        _m_bIsAudienceViewOpen = false;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wAudienceGrid)
        {
            _m_wAudienceGrid.discard();
        }
        _m_wAudienceGrid = null;
        if (null != _m_wOutAudienceGrid)
        {
            _m_wOutAudienceGrid.discard();
        }
        _m_wOutAudienceGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Each grid is built only if the prefab has its container, which is why every later use
        // checks it for null.
        if (null != wnd.customBattleAudienceGrid)
        {
            _m_wAudienceGrid = new WCGGGUIWndCustomBattleAudienceGrid(wnd.customBattleAudienceGrid);
        }
        if (null != wnd.outCustomBattleAudienceGrid)
        {
            _m_wOutAudienceGrid = new WCGGGUIWndCustomBattleOutAudienceGrid(wnd.outCustomBattleAudienceGrid);
        }
        ALUGUICommon.combineBtnClick(wnd.audienceBtn, _onClickAudienceBtn);
    }

    private void _refreshWnd()
    {
        LANRARIACustomBattleCampInfo audienceGroup = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.AudienceGroup;
        // Without an audience group both grids still redraw, with null as their list.
        List<WCGCustomBattleSlotInfo> slotList = null == audienceGroup ? null : audienceGroup.SlotList;
        if (null != _m_wAudienceGrid)
        {
            // Each grid is shown on every redraw and then filled with the same slot list, so both
            // stay in step.
            _m_wAudienceGrid.showWnd();
            _m_wAudienceGrid.refreshWindow(slotList);
        }
        if (null != _m_wOutAudienceGrid)
        {
            _m_wOutAudienceGrid.showWnd();
            _m_wOutAudienceGrid.refreshWindow(slotList);
        }
    }

    /// <summary>
    /// Adapts the ready event, which carries a member, to the parameterless redraw; the whole list
    /// is redrawn, not only that member's row.
    /// </summary>
    private void _onMemberReadyStateChg(WCGTeamMemberInfo _memberInfo)
    {
        _refreshWnd();
    }

    private void _onClickAudienceBtn(GameObject _go)
    {
        // First tap sends true, the next false. Since the flag lives here, a reset between taps
        // restarts from closed.
        _m_bIsAudienceViewOpen = !_m_bIsAudienceViewOpen;
        WCGGGUIWndCustomBattleReady.instance.chgAudienceView(_m_bIsAudienceViewOpen);
    }
}
