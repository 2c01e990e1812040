/*
 * Drives the two-camp versus bar of the custom battle room. On init it builds two team grids from
 * the mono's team1 and team2. On show it subscribes to room, member, lineup, ready, voice, online
 * and slot events of the team member manager. Most of those events redraw both grids from the
 * manager's campList. Robot-setting and lineup-editing events go to the single grid cell they
 * concern instead. Hiding removes exactly the subscriptions that showing added, so the handlers
 * run only while the bar is visible. A disbanded room rolls back the UI queue.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCustomBattlePKBar : _AWCGGGUIBasicWnd<WCGGGUIMonoCustomBattlePKBar>
{
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCustomBattlePKBar.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCustomBattlePKBar.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    public WCGGGUIWndCustomBattlePKBar() : base(EALUIWndLayer.NORMAL)
    {
    }
    /// <summary>
    /// Created eagerly at class load; the getter below only rebuilds it if something has set it to
    /// null.
    /// </summary>
    private static WCGGGUIWndCustomBattlePKBar _g_instance = new WCGGGUIWndCustomBattlePKBar();
    /// <summary>
    /// Shows campList[0]; its campId is what _onChangeRobotSetting compares against.
    /// </summary>
    private WCGGGUIwndCustomBattleTeamGrid _m_wTeamGrid1;
    /// <summary>
    /// Shows campList[1], and also receives robot updates for any camp id that does not match the
    /// first grid.
    /// </summary>
    private WCGGGUIwndCustomBattleTeamGrid _m_wTeamGrid2;
    public static WCGGGUIWndCustomBattlePKBar instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCustomBattlePKBar();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Discards both grids and clears the fields, so the next _onWndInitDone builds fresh ones from
    /// the mono.
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_wTeamGrid1)
        {
            _m_wTeamGrid1.discard();
        }
        _m_wTeamGrid1 = null;
        if (null != _m_wTeamGrid2)
        {
            _m_wTeamGrid2.discard();
        }
        _m_wTeamGrid2 = null;
    }

    protected override void _onHideWnd()
    {
        // Each removal mirrors an addition in _onShowWnd. A handler left out here would stay
        // attached to the manager after hiding, and the next show would attach it a second time.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onCustomRoomInfoChg -= refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaveRoom -= refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberAddRoom -= refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLineupChg -= refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberReadyStateChg -= refreshCustomBattlePKBarByReadyState;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaderStateChg -= refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onRoomDisbanded -= onRoomDisbanded;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onExchangeSlot -= refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onChangeRobotSetting -= _onChangeRobotSetting;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onTeamMembetOnlineStateChg -= refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberVoiceStateChg -= refreshCustomBattlePKBarByReadyState;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onOtherEditingLineUp -= refreshOtherEditingLineUp;
    }

    protected override void _onReset()
    {
        if (null != _m_wTeamGrid1)
        {
            _m_wTeamGrid1.resetWnd();
        }
        if (null != _m_wTeamGrid2)
        {
            _m_wTeamGrid2.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        if (null != _m_wTeamGrid1)
        {
            _m_wTeamGrid1.showWnd();
        }
        if (null != _m_wTeamGrid2)
        {
            _m_wTeamGrid2.showWnd();
        }
        // Subscribed after the grids are shown. The call at the end of this method then redraws
        // once, so the bar matches the current room without waiting for the first event.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onCustomRoomInfoChg += refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaveRoom += refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberAddRoom += refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLineupChg += refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberReadyStateChg += refreshCustomBattlePKBarByReadyState;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberLeaderStateChg += refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onRoomDisbanded += onRoomDisbanded;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onExchangeSlot += refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onChangeRobotSetting += _onChangeRobotSetting;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onTeamMembetOnlineStateChg += refreshCustomBattlePKBar;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onMemberVoiceStateChg += refreshCustomBattlePKBarByReadyState;
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onOtherEditingLineUp += refreshOtherEditingLineUp;
        refreshCustomBattlePKBar();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        _m_wTeamGrid1 = new WCGGGUIwndCustomBattleTeamGrid(wnd.team1);
        _m_wTeamGrid2 = new WCGGGUIwndCustomBattleTeamGrid(wnd.team2);
    }

    private void onRoomDisbanded()
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackAllDisableNode();
    }

    public void refreshCustomBattlePKBar()
    {
        if (!isShow)
        {
            return;
        }
        // Redraws only for exactly two camps. For example, campAmount 1 or 3 returns here and the
        // grids keep their previous contents.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campAmount != 2)
        {
            return;
        }
        // Camp order is fixed: list index 0 goes to the first grid and index 1 to the second. Both
        // grids receive the same isEquite flag.
        _m_wTeamGrid1.refreshCustomBattleTeam(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList[0], WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isEquite);
        _m_wTeamGrid2.refreshCustomBattleTeam(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList[1], WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isEquite);
    }

    private void _onChangeRobotSetting(WCGCustomBattleSlotInfo _slotInfo)
    {
        if (null == _slotInfo)
        {
            return;
        }
        // Routes by comparing against the first grid's campId, which is 0 until that grid has been
        // refreshed once. Every non-matching camp id is sent to the second grid.
        if (_slotInfo.CampId == _m_wTeamGrid1.campId)
        {
            _m_wTeamGrid1.onChangeRobotSetting(_slotInfo);
        }
        else
        {
            _m_wTeamGrid2.onChangeRobotSetting(_slotInfo);
        }
    }

    /// <summary>
    /// The member info is ignored; ready and voice changes trigger a full two-grid redraw.
    /// </summary>
    public void refreshCustomBattlePKBarByReadyState(WCGTeamMemberInfo _info)
    {
        refreshCustomBattlePKBar();
    }

    public void playLineupAnimation()
    {
        WCGGGUIWndCustomBattleTeamGridItem item = null;
        // Chooses the grid by literal camp id: 0 searches the first grid and 1 the second. With no
        // own slot or any other id, item stays null and no animation plays.
        if (null != WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.CampId == 0)
        {
            if (null != _m_wTeamGrid1)
            {
                item = _m_wTeamGrid1.getCustomBattleTeamGridItem(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID);
            }

        }
        else if (null != WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.CampId == 1)
        {
            if (null != _m_wTeamGrid2)
            {
                item = _m_wTeamGrid2.getCustomBattleTeamGridItem(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID);
            }
        }
        if (null != item && null != item.getTeamMemberItem())
        {
            item.getTeamMemberItem().playLineupSelectAnimation();
        }
    }

    /// <summary>
    /// Plays the lineup-change animation on the cell of another player who is editing their lineup.
    /// _isEditing does not affect what happens.
    /// </summary>
    public void refreshOtherEditingLineUp(long _uid, bool _isEditing)
    {
        WCGCustomBattleSlotInfo info = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getSlotInfoByAllUID(_uid);
        if (null == info || false == info.IsHasPlayer || null == info.TeamMemberInfo)
        {
            return;
        }
        // Returns when checkSelfCampSlot rejects the uid, so only uids it accepts get an
        // animation.
        if (false == WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.checkSelfCampSlot(_uid))
        {
            return;
        }
        WCGGGUIWndCustomBattleTeamGridItem itemWnd = null;
        // Searches the first grid and falls back to the second, because the cell's grid is not
        // known from the uid alone.
        if (null != _m_wTeamGrid1)
        {
            itemWnd = _m_wTeamGrid1.getCustomBattleTeamGridItem(info.TeamMemberInfo.UID);
        }
        if (null == itemWnd)
        {
            if (null != _m_wTeamGrid2)
            {
                itemWnd = _m_wTeamGrid2.getCustomBattleTeamGridItem(info.TeamMemberInfo.UID);
            }
        }
        if (null != itemWnd)
        {
            itemWnd.getTeamMemberItem().playLineupChangeAnimation();
        }
    }
}
