/*
 * Shows one camp's spectator top bar. setReplayCamp stores the camp, hooks _refreshViewSee to the
 * battle manager's onSelfGroupChg, and hands the teams found for the camp's groups to the opponent
 * resource item. The follow marks (TeamViewSeeShowList) show only while checkSelfCam holds for the
 * camp id, and are checked again each time the followed group changes. Reset drops the camp, while
 * discard also drops the resource item and unhooks the handler.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// Spectator top bar of one camp: the summed resources of the camp's teams, the marks shown while
/// the view follows one of the camp's teams, and the button that moves the view to the camp.
/// </summary>
public class WCGGGUIWndAudienceTopRes : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoAudienceTopRes>
{
    /// <summary>
    /// Created in _onWndInitDone only when the mono has an opponent resource item, so every use
    /// checks it for null.
    /// </summary>
    private WCGGGUIWndAudienceOpponentResItem _m_wOpponentRes = null;
    private WCGCampObj _m_cCamp = null;

    public WCGGGUIWndAudienceTopRes(WCGGGUIMonoAudienceTopRes _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wOpponentRes)
        {
            _m_wOpponentRes.resetWnd();
        }
        _m_cCamp = null;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wOpponentRes)
        {
            _m_wOpponentRes.discard();
        }
        _m_wOpponentRes = null;
        _m_cCamp = null;

        // The handler can only be unhooked while the battle stage still exists.
        if (null != _AWCGGStageBattle.instance)
        {
            _AWCGGStageBattle.instance.BattleMgr.onSelfGroupChg -= _refreshViewSee;
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoOpponentResItem)
        {
            _m_wOpponentRes = new WCGGGUIWndAudienceOpponentResItem(wnd.monoOpponentResItem);
        }
        ALUGUICommon.combineBtnClick(wnd.btnChgView, _onClickChgView);
    }

    /// <summary>
    /// Shows the camp: the teams of its groups feed the resource readouts.
    /// </summary>
    public void setReplayCamp(WCGCampObj _camp)
    {
        if (null == wnd || null == _camp || null == _AWCGGStageBattle.instance)
        {
            return;
        }
        _m_cCamp = _camp;

        WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
        // Removing before adding keeps a single subscription when setReplayCamp is called again;
        // without it each call would add one more refresh per group change.
        battleMgr.onSelfGroupChg -= _refreshViewSee;
        battleMgr.onSelfGroupChg += _refreshViewSee;

        showWnd();
        if (null != _m_wOpponentRes)
        {
            _m_wOpponentRes.showWnd();
            _m_wOpponentRes.setOpponentRes(_campTeams());
        }
        _refreshViewSee();
    }

    private List<WCGBattleTeam> _campTeams()
    {
        List<WCGBattleTeam> teams = new List<WCGBattleTeam>();
        // With no camp or no group list this gives an empty list rather than null. Groups that
        // GetTeam finds no team for are left out.
        if (null == _m_cCamp || null == _m_cCamp.group_list)
        {
            return teams;
        }
        WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
        for (int i = 0; i < _m_cCamp.group_list.Count; i++)
        {
            WCGBattleTeam team = battleMgr.GetTeam(_m_cCamp.group_list[i]);
            if (null != team)
            {
                teams.Add(team);
            }
        }
        return teams;
    }

    private bool _isViewInCamp()
    {
        return null != _m_cCamp && null != _AWCGGStageBattle.instance
            && _AWCGGStageBattle.instance.BattleMgr.checkSelfCam(_m_cCamp.camp_id);
    }

    private void _refreshViewSee()
    {
        if (null == wnd || null == wnd.TeamViewSeeShowList)
        {
            return;
        }
        ALUGUICommon.setGameObjEnable(wnd.TeamViewSeeShowList, _isViewInCamp());
    }

    /// <summary>
    /// Moves the view on, team by team, to the first team of this camp.
    /// </summary>
    private void _onClickChgView(GameObject _go)
    {
        if (null == _m_cCamp || null == _AWCGGStageBattle.instance)
        {
            return;
        }
        WCGBattleMgr battleMgr = _AWCGGStageBattle.instance.BattleMgr;
        // Count caps the switches, so the loop ends even if no team of the camp is ever reached.
        // Example: with Count 4, if the second ChangeSelfGroup puts the view in the camp,
        // _isViewInCamp turns true and the loop stops after two calls.
        for (int i = 0; i < battleMgr.Count && !_isViewInCamp(); i++)
        {
            battleMgr.ChangeSelfGroup();
        }
    }
}
