/*
 * Shows the summed population, gold and rough resources of a group of teams in three resource
 * items. setOpponentRes swaps the team list, moves four event subscriptions from the old teams to
 * the new ones, then updates all three totals. Each update method sums over the non-null teams,
 * but only while this sub-window is shown. It writes its item only when the total differs from the
 * cached last value. Population, resource and team value events each call back into the matching
 * update.
 */
using System.Collections.Generic;

public class WCGGGUIWndAudienceOpponentResItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoAudienceOpponentResItem>
{
    private     WCGGGUIWndCommonBattleResItem       _m_wHumanRes        = null;
    private     WCGGGUIWndCommonBattleResItem       _m_wGoldRes         = null;
    private     WCGGGUIWndCommonBattleResItem       _m_wRoughRes        = null;

    private     List<WCGBattleTeam>                 _m_lBattleTeams     = null;

    /// <summary>
    /// Last totals written to the items, used to skip redundant label writes.
    /// </summary>
    private     int                                 _m_lCurTotalHumanNum      = 0;
    private     int                                 _m_lCurTotalGoldNum       = 0;
    private     int                                 _m_lCurTotalRoughNum      = 0;

    public WCGGGUIWndAudienceOpponentResItem(WCGGGUIMonoAudienceOpponentResItem _wnd)
        :base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_wHumanRes)
        {
            _m_wHumanRes.resetWnd();
        }
        if (null != _m_wGoldRes)
        {
            _m_wGoldRes.resetWnd();
        }
        if (null != _m_wRoughRes)
        {
            _m_wRoughRes.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wHumanRes)
        {
            _m_wHumanRes.resetWnd();
        }
        _m_wHumanRes = null;
        if (null != _m_wGoldRes)
        {
            _m_wGoldRes.resetWnd();
        }
        _m_wGoldRes = null;
        if (null != _m_wRoughRes)
        {
            _m_wRoughRes.resetWnd();
        }
        _m_wRoughRes = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoHumanRes)
        {
            _m_wHumanRes = new WCGGGUIWndCommonBattleResItem(wnd.monoHumanRes);
        }
        if (null != wnd.monoGoldRes)
        {
            _m_wGoldRes = new WCGGGUIWndCommonBattleResItem(wnd.monoGoldRes);
        }
        if (null != wnd.monoRoughRes)
        {
            _m_wRoughRes = new WCGGGUIWndCommonBattleResItem(wnd.monoRoughRes);
        }
        _m_lBattleTeams = new List<WCGBattleTeam>();

        // Starting at -1 makes the first update write its item even when the total is 0.
        _m_lCurTotalHumanNum = -1;

        _m_lCurTotalGoldNum = -1;

        _m_lCurTotalRoughNum = -1;
    }

    /// <summary>
    /// Ignored when the window or the list is missing; the old team list and its subscriptions then
    /// stay as they were.
    /// </summary>
    public void setOpponentRes(List<WCGBattleTeam> _teams)
    {
        if (null == wnd || null == _teams)
        {
            return;
        }
        WCGBattleTeam tmpTeam = null;
        // Unhooking the previous teams first keeps handlers from piling up when this is called
        // again, including with the same teams.
        if (null != _m_lBattleTeams)
        {
            for (int i = 0; i < _m_lBattleTeams.Count; ++i)
            {
                tmpTeam = _m_lBattleTeams[i];
                if (null == tmpTeam)
                {
                    continue;
                }
                tmpTeam.onPopulationCountChg -= _onPopulationCountChange;
                WCGActorResourceMgr rmgr = tmpTeam.ResourceMgr;
                rmgr.onResourceCountChg = (System.Action<EWCGResouceType, EWCGResourceTipType, long, long>)System.Delegate.Remove(rmgr.onResourceCountChg, new System.Action<EWCGResouceType, EWCGResourceTipType, long, long>(_onResourceCountChange));
                tmpTeam.TeamValueTypeChg -= this.onTeamValueTypeChg;
                tmpTeam.CardMgr.onPreBuildPopulationCountChg -= _onPreBuildPopulationCountChange;
            }
        }
        // The caller's list is copied, so later changes to it do not affect which teams are summed
        // or subscribed.
        _m_lBattleTeams.Clear();
        _m_lBattleTeams.AddRange(_teams);
        for (int i = 0; i < _m_lBattleTeams.Count; ++i)
        {
            tmpTeam = _m_lBattleTeams[i];
            if (null==tmpTeam)
            {
                continue;
            }

            tmpTeam.onPopulationCountChg += _onPopulationCountChange;
            WCGActorResourceMgr rmgr = tmpTeam.ResourceMgr;
            rmgr.onResourceCountChg = (System.Action<EWCGResouceType, EWCGResourceTipType, long, long>)System.Delegate.Combine(rmgr.onResourceCountChg, new System.Action<EWCGResouceType, EWCGResourceTipType, long, long>(_onResourceCountChange));
            tmpTeam.TeamValueTypeChg += this.onTeamValueTypeChg;
            tmpTeam.CardMgr.onPreBuildPopulationCountChg += _onPreBuildPopulationCountChange;           

        }
        updateHumanRes();
        updateGoldRes();
        updateRoughRes();
    }

	public void updateHumanRes()
    {
        // While hidden the method returns without touching the cache, so the item catches up on
        // the first update call after showing.
        if (null == wnd || !isShow|| null == _m_wHumanRes)
        {
            return;
        }

        if (null == _m_lBattleTeams || _m_lBattleTeams.Count == 0)
        {
            return;
        }
        WCGBattleTeam tmpTeam = null;
        int totalValue = 0;
        for (int i = 0; i < _m_lBattleTeams.Count; ++i)
        {
            tmpTeam = _m_lBattleTeams[i];
            if (null == tmpTeam)
            {
                continue;
            }

            // A single team without available population stops the whole update, leaving the item
            // and the cached total as they were.
            if (tmpTeam.maxEnablePopulation <= 0)
            {
                return;
            }

            // Example: populations 10 and 15 give 25; if 25 was already cached, nothing is
            // written.
            totalValue += (int)tmpTeam.population;
        }
        if(_m_lCurTotalHumanNum!=totalValue)
        {
            _m_lCurTotalHumanNum = totalValue;

            // Population uses the general population icon through setResItem rather than a
            // resource type.
            _m_wHumanRes.setResItem(WCGSingleton<WCGRefCoreMgr>.instance.general.population_icon, _m_lCurTotalHumanNum, string.Empty);
        }
    }
    
    public void updateGoldRes()
    {
        if (null == wnd || !isShow || null == _m_wGoldRes)
        {
            return;
        }

        if (null == _m_lBattleTeams || _m_lBattleTeams.Count == 0)
        {
            return;
        }

        WCGBattleTeam tmpTeam = null;
        int totalValue = 0;
        for (int i = 0; i < _m_lBattleTeams.Count; ++i)
        {
            tmpTeam = _m_lBattleTeams[i];
            if (null == tmpTeam)
            {
                continue;
            }

            // Each team's gold is cast to int and divided by 100 before adding, so 12345 and 250
            // give 123 + 2 = 125.
            totalValue += (int)tmpTeam.ResourceMgr.GetValue(EWCGResouceType.GOLD) / 100;            
        }
        if(_m_lCurTotalGoldNum!=totalValue)
        {
            _m_lCurTotalGoldNum = totalValue;
            _m_wGoldRes.setBattleResItem(EWCGResouceType.GOLD, _m_lCurTotalGoldNum, string.Empty);                    
        }
    }
    
    public void updateRoughRes()
    {
        if (null == wnd || !isShow || null == _m_wRoughRes)
        {
            return;
        }

        if (null == _m_lBattleTeams || _m_lBattleTeams.Count == 0)
        {
            return;
        }

        WCGBattleTeam tmpTeam = null;
        int totalValue = 0;
        for (int i = 0; i < _m_lBattleTeams.Count; ++i)
        {
            tmpTeam = _m_lBattleTeams[i];
            if (null == tmpTeam)
            {
                continue;
            }
            // Same per-team scaling as gold: rough is cast to int, divided by 100, then summed.
            totalValue += (int)tmpTeam.ResourceMgr.GetValue(EWCGResouceType.ROUGH) / 100;
        }

        if (_m_lCurTotalRoughNum!=totalValue)
        {
            _m_lCurTotalRoughNum = totalValue;
            _m_wRoughRes.setBattleResItem(EWCGResouceType.ROUGH, _m_lCurTotalRoughNum, string.Empty);
        }
        
    }
    /// <summary>
    /// Both counts are ignored; the total is re-read from the teams.
    /// </summary>
    private void _onPopulationCountChange(long _curPopulationCount, long _maxPopulationCount)
    {
        updateHumanRes();
    }

    private void _onPreBuildPopulationCountChange(long _preBuildPopulation)
    {
        updateHumanRes();
    }
    private void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue)
    {
        // Other resource types are ignored; only gold and rough have items here.
        switch(_type)
        {
            case EWCGResouceType.GOLD:
                updateGoldRes();
                break;
            case EWCGResouceType.ROUGH:
                updateRoughRes();
                break;
        }
    }

    private void onTeamValueTypeChg(EWCGTeamValueType _teamValueType, long _value)
    {
        // Only the GOLD team value triggers an update, and it re-reads gold from the resource
        // manager rather than using _value.
        switch(_teamValueType)
        {
            case EWCGTeamValueType.GOLD:
                updateGoldRes();
                break;
        }
    }
}
