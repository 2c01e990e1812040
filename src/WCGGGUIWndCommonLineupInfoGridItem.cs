/*
 * Displays one team member's ready and editing state and lineup in two lineup grids, one fed from
 * the ActorList and the other from the HeroList. The two grid windows are built in _onWndInitDone
 * from the component's armsGrid and hearGrid, and they are reset and discarded along with this
 * window. refreshLineupInfoItem does nothing until both grids exist. Each refresh stores the
 * member, toggles the state objects, filters both lists, pushes them to the grids, and then shows
 * the window if it is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WCGGGUIWndCommonLineupInfoGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonLineupInfoGridItem>
{
    /// <summary>
    /// Last member accepted by refreshLineupInfoItem; it is null until the first refresh that gets
    /// past the early returns.
    /// </summary>
    public WCGTeamMemberInfo teamMemberInfo
    {
        get { return _m_wTeamMemberInfo; }
    }

    public WCGGGUIWndCommonLineupInfoGridItem(WCGGGUIMonoCommonLineupInfoGridItem _wnd)
        : base(_wnd)
    {

    }

    protected override void _onDiscard()
    {
        // The grids are discarded and then set to null, so a later refresh returns early instead
        // of using them.
        if (_m_wArmsGrid != null)
            _m_wArmsGrid.discard();
        _m_wArmsGrid = null;

        if (_m_wHearGrid != null)
            _m_wHearGrid.discard();
        _m_wHearGrid = null;
    }
    protected override void _onHideWnd()
    {

    }
    protected override void _onReset()
    {
        if (_m_wArmsGrid != null)
            _m_wArmsGrid.resetWnd();

        if (_m_wHearGrid != null)
            _m_wHearGrid.resetWnd();
    }
    protected override void _onShowWnd()
    {
        if (_m_wArmsGrid != null)
            _m_wArmsGrid.showWnd();

        if (_m_wArmsGrid != null)
            _m_wHearGrid.showWnd();
    }
    protected override void _onWndInitDone()
    {
        // Without the component the child grids stay null, which makes every later refresh a
        // no-op.
        if (null == wnd)
            return;
        _m_wArmsGrid = new WCGGGUIWndTeamLineupGrid(wnd.armsGrid);
        _m_wHearGrid = new WCGGGUIWndTeamLineupGrid(wnd.hearGrid);
    }

    /// <summary>
    /// 刷新布阵信息
    /// </summary>
    public void refreshLineupInfoItem(WCGTeamMemberInfo _itemInfo)
    {
        if (_m_wArmsGrid == null || _m_wHearGrid == null)
            return;

        if (_itemInfo == null || null == wnd)
            return;
        _m_wTeamMemberInfo = _itemInfo;

        //显示准备及编辑状态
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goReady, _itemInfo.IsReady);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goUnReady, !_itemInfo.IsReady);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goEditing, _itemInfo.IsEditorLineupInfo);

        //过滤后显示布阵
        List<WCGTeamMemberLineUpActorInfo> lActorshowlist = new List<WCGTeamMemberLineUpActorInfo>();
        // LineUpInfo itself must be non-null here. Entries with no ActorRefObj and entries whose
        // unit type is HOUSE are left out, and the hero list below applies the same filter.
        if (_itemInfo.LineUpInfo.ActorList != null)
        {
            WCGTeamMemberLineUpActorInfo tmp = null;
            for (int i = 0; i < _itemInfo.LineUpInfo.ActorList.Count; i++)
            {
                tmp = _itemInfo.LineUpInfo.ActorList[i];
                if (tmp == null || tmp.ActorRefObj == null)
                    continue;
                if (tmp.ActorRefObj.actor_unit_type == EWCGActorUnitType.HOUSE)
                    continue;
                lActorshowlist.Add(tmp);
            }
        }
        _m_wArmsGrid.setTeamLineupData(lActorshowlist, false);
        // Slot-closed text comes from the current match's dungeonRefObj; the final argument is
        // false for the arms grid and true for the hearGrid.
        WCGGGUISetTeamSlotClosedMgr.setSlotClosed(_m_wArmsGrid.wnd.canNotAddTextList, WCGSingleton<WCGMatchMgr>.instance.dungeonRefObj, false);
        List<WCGTeamMemberLineUpActorInfo> lHeroshowlist = new List<WCGTeamMemberLineUpActorInfo>();
        if (_itemInfo.LineUpInfo.HeroList != null)
        {
            WCGTeamMemberLineUpActorInfo tmp = null;
            for (int i = 0; i < _itemInfo.LineUpInfo.HeroList.Count; i++)
            {
                tmp = _itemInfo.LineUpInfo.HeroList[i];
                if (tmp == null || tmp.ActorRefObj == null)
                    continue;
                if (tmp.ActorRefObj.actor_unit_type == EWCGActorUnitType.HOUSE)
                    continue;
                lHeroshowlist.Add(tmp);
            }
        }
        _m_wHearGrid.setTeamLineupData(lHeroshowlist, false);
        WCGGGUISetTeamSlotClosedMgr.setSlotClosed(_m_wHearGrid.wnd.canNotAddTextList, WCGSingleton<WCGMatchMgr>.instance.dungeonRefObj, true);

        // Showing the window here means any refresh that passes the early returns leaves the item
        // visible, even without a prior showWnd.
        if (isShow == false)
            showWnd();
    }

    //-------------------------------------------------------
    private WCGGGUIWndTeamLineupGrid _m_wArmsGrid = null;
    private WCGGGUIWndTeamLineupGrid _m_wHearGrid = null;
    private WCGTeamMemberInfo _m_wTeamMemberInfo = null;
}
