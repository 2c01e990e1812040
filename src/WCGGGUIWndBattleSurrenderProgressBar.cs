/*
 * A singleton window with a grid of the own camp's teams and their surrender votes. refreshWnd
 * reads everything from the battle stage's BattleMgr.SelfTeam.campInfo. Once the surrender disable
 * time has been reached, it hides the window. If the own group has already voted either way, it
 * hides the tip bar, shows this bar and fills the grid from SurrenderTeamList and then
 * DissurrenderTeamList. Every show clears the grid, so each refresh rebuilds the rows from the
 * current lists. The grid is created at init, reset with the window and discarded with it.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 投降进度条
/// </summary>
public class WCGGGUIWndBattleSurrenderProgressBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleSurrenderProgressBar>
{
    /// <summary>
    /// The instance is created eagerly. The getter creates it again only if the field is ever null.
    /// </summary>
    private static WCGGGUIWndBattleSurrenderProgressBar _g_instance = new WCGGGUIWndBattleSurrenderProgressBar();
    public static WCGGGUIWndBattleSurrenderProgressBar instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndBattleSurrenderProgressBar();
            }
            return _g_instance;
        }
    }
    
    private WCGGGUIWndBattleSurrenderGrid _m_wSurrenderProgressGrid;
    public WCGGGUIWndBattleSurrenderProgressBar()
        : base(EALUIWndLayer.NORMAL)
    {

    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattleSurrenderProgressBar.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattleSurrenderProgressBar.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wSurrenderProgressGrid)
            _m_wSurrenderProgressGrid.discard();
        _m_wSurrenderProgressGrid = null;
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        if (_m_wSurrenderProgressGrid != null)
            _m_wSurrenderProgressGrid.resetWnd();
    }

    protected override void _onShowWnd()
    {
        if (_m_wSurrenderProgressGrid != null)
        {
            _m_wSurrenderProgressGrid.showWnd();
            // Rows left from an earlier show are cleared, so the lists filled by refreshWnd are
            // the only source of rows.
            _m_wSurrenderProgressGrid.clearSurrenderProgress();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        _m_wSurrenderProgressGrid = new WCGGGUIWndBattleSurrenderGrid(wnd.progressGrid);
    }

    public void setIsSurrender(bool _isSurrender, WCGBattleTeam _team)
    {
        if(_m_wSurrenderProgressGrid != null)
        {
            // The grid ignores a team that already has a row, so the first call for each team
            // decides how it is shown.
            _m_wSurrenderProgressGrid.setIsSurrender(_team,_isSurrender);
        }
    }

    public void RemainingTimeChg()
    {
        // Does nothing while the window is hidden. This check runs only the time test below.
        if (!isShow)
        {
            return;
        }
        // 已经过了禁用时间
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getSurrenderDisableTime() <= _AWCGGStageBattle.instance.BattleMgr._logicTimeMS)
        {
            // The bar hides when the disable time is equal to or below the logic time. For
            // example, a disable time of 5000 with _logicTimeMS at 5000 hides it.
            WCGGGUIWndBattleSurrenderProgressBar.instance.hideWnd();
        }
    }

    public void refreshWnd()
    {
        // 已经过了禁用时间
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getSurrenderDisableTime() <= _AWCGGStageBattle.instance.BattleMgr._logicTimeMS)
        {
            WCGGGUIWndBattleSurrenderProgressBar.instance.hideWnd();
            return;
        }
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getGroupIsSurrender(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id) ||
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getGroupIsDissurrender(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id))
        {
            // Once the own group has voted, the tip bar with its accept and refuse buttons gives
            // way to this read-only progress view. If the group has not voted, neither window is
            // touched here.
            WCGGGUIWndBattleSurrenderTipBar.instance.hideWnd();
            WCGGGUIWndBattleSurrenderProgressBar.instance.showWnd();
            for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.SurrenderTeamList.Count; i++)
            {
                // Surrendering teams are added first. A team that appears in both lists therefore
                // shows as surrendered, because the grid skips the second call.
                WCGGGUIWndBattleSurrenderProgressBar.instance.setIsSurrender(true, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.SurrenderTeamList[i]);
            }
            for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.DissurrenderTeamList.Count; i++)
            {
                WCGGGUIWndBattleSurrenderProgressBar.instance.setIsSurrender(false, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.DissurrenderTeamList[i]);
            }
        }
    }
}
