/*
 * Builds the battle's player board as one window on the addition layer. Each time it shows, it
 * sorts every team in the battle manager that has a player into two grids: the own camp's teams
 * and all the others. refreshWnd then updates the rows of both grids for as long as the window
 * shows. The two grid wrappers are made once the mono has loaded, reset along with the window and
 * discarded with it, and the close button only hides the window.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 在线玩家详细界面: the battle's player board, the own camp's teams on one side and the other
/// teams on the other, kept up to date each tick while it shows.
/// </summary>
public class WCGGGUIWndBattlePlayerDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoBattlePlayerDetail>
{
    /// <summary>
    /// Created when the class loads; the getter makes a new one only if this field has become null.
    /// </summary>
    private static WCGGGUIWndBattlePlayerDetail _g_instance = new WCGGGUIWndBattlePlayerDetail();
    public static WCGGGUIWndBattlePlayerDetail instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndBattlePlayerDetail();
            }
            return _g_instance;
        }
    }

    private WCGGGUIWndBattlePlayerDetailGrid _m_wSelfGrid = null;
    private WCGGGUIWndBattlePlayerDetailGrid _m_wEnemyGrid = null;

    /// <summary>
    /// Protected, so other code reaches the board through instance.
    /// </summary>
    protected WCGGGUIWndBattlePlayerDetail() : base(EALUIWndLayer.ADDITION) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoBattlePlayerDetail.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattlePlayerDetail.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        // The teams are split again at every show, so a team that joined or changed camp since the
        // last show lands on its new side.
        _setTeams();
    }

    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wSelfGrid)
        {
            _m_wSelfGrid.resetWnd();
        }
        if (null != _m_wEnemyGrid)
        {
            _m_wEnemyGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wSelfGrid)
        {
            _m_wSelfGrid.discard();
        }
        // The fields are set to null after discard, so a later reset or refresh skips the
        // discarded grids instead of using them.
        _m_wSelfGrid = null;
        if (null != _m_wEnemyGrid)
        {
            _m_wEnemyGrid.discard();
        }
        _m_wEnemyGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Either grid mono may be missing; every later use checks for null, so the board then
        // fills only the other side.
        if (null != wnd.monoTeamGrid_self)
        {
            _m_wSelfGrid = new WCGGGUIWndBattlePlayerDetailGrid(wnd.monoTeamGrid_self);
        }
        if (null != wnd.monoTeamGrid_enemy)
        {
            _m_wEnemyGrid = new WCGGGUIWndBattlePlayerDetailGrid(wnd.monoTeamGrid_enemy);
        }
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickClose);
    }

    /// <summary>
    /// Splits the battle's teams with a player into the own camp's and the others.
    /// </summary>
    private void _setTeams()
    {
        // With no stage or no own team there is no camp to compare against, so neither grid is
        // shown or filled.
        if (null == _AWCGGStageBattle.instance || null == _AWCGGStageBattle.instance.BattleMgr.SelfTeam)
        {
            return;
        }
        WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
        List<WCGBattleTeam> selfTeams = new List<WCGBattleTeam>();
        List<WCGBattleTeam> enemyTeams = new List<WCGBattleTeam>();
        for (int i = 0; i < battleMgr.Count; i++)
        {
            WCGBattleTeam team = battleMgr[i];
            if (null == team || null == team.Player)
            {
                continue;
            }
            // A team with no camp info goes to the enemy side, since only a camp that the manager
            // confirms as its own goes into the self list.
            if (null != team.campInfo && battleMgr.checkSelfCam(team.campInfo.CampID))
            {
                selfTeams.Add(team);
            }
            else
            {
                enemyTeams.Add(team);
            }
        }
        if (null != _m_wSelfGrid)
        {
            // Each grid is shown and then given its whole list, even an empty one.
            _m_wSelfGrid.showWnd();
            _m_wSelfGrid.refreshWindow(selfTeams);
        }
        if (null != _m_wEnemyGrid)
        {
            _m_wEnemyGrid.showWnd();
            _m_wEnemyGrid.refreshWindow(enemyTeams);
        }
    }

    /// <summary>
    /// Brings the rows up to date; nothing while the board is hidden.
    /// </summary>
    public void refreshWnd()
    {
        // This only updates the rows that _setTeams already filled and never sorts teams again, so
        // a team moves to the other side only on the next show.
        if (null == wnd || !isShow)
        {
            return;
        }
        if (null != _m_wSelfGrid)
        {
            _m_wSelfGrid.refreshAllItemData();
        }
        if (null != _m_wEnemyGrid)
        {
            _m_wEnemyGrid.refreshAllItemData();
        }
    }

    private void _onClickClose(GameObject _go)
    {
        hideWnd();
    }
}
