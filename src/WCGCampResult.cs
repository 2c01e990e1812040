/*
 * Builds the end-of-battle result for one camp. It records win, lose or draw, whether the camp is
 * the local player's, and one WCGTeamResult per counted team. Each team result computes its honor
 * scores in its own constructor, reading back this camp's final result, so the outcome must be set
 * before the team loop. calcuMvpAndHonorMvpInfo then runs per-team honor counts, MVP selection and
 * honor bitmasks in that order. The percent methods give one team's share of a statistic summed
 * over all teams in the camp.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGCampResult
{
    private bool _m_bIsSelfCamp;
    private long _m_lCampID;
    private EWCGCampBattleResults _m_eCampBattleResult;
    private List<WCGTeamResult> _m_lTeamResultList;

    public WCGCampResult(WCGBattleCampInfo _campInfo)
    {
        // With null camp info the team list stays null, so Count is 0 and the lookups return null
        // or 0.
        if (_campInfo == null)
        {
            return;
        }
        _m_lCampID = _campInfo.CampID;
        _m_lTeamResultList = new List<WCGTeamResult>();
        if (_campInfo.IsDefeated)
        {
            _m_eCampBattleResult = EWCGCampBattleResults.LOSE;
        }
        else
        {
            // A camp that is not defeated counts as a draw when its first team's state is DRAW,
            // and otherwise as a win.
            _m_eCampBattleResult = (_campInfo.getTeamWithIndex(0).TeamState != EWCGTeamState.DRAW) ? EWCGCampBattleResults.WIN : EWCGCampBattleResults.DRAW;
        }
        // Without a local team, no camp is marked as the self camp.
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam == null)
        {
            _m_bIsSelfCamp = false;
        }
        else
        {
            _m_bIsSelfCamp = (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.CampID == _campInfo.CampID);
        }
        WCGBattleTeam battleTeam;
        for (int i = 0; i < _campInfo.teamCount; i++)
        {
            battleTeam = _campInfo.getTeamWithIndex(i);
            // Null teams, teams without a player and shared teams get no result entry.
            if (battleTeam == null || battleTeam.Player == null || battleTeam.IsShareTeam)
            {
                continue;
            }
            // The outcome is already set at this point, which the WCGTeamResult constructor needs
            // in order to pick its score formulas.
            _m_lTeamResultList.Add(new WCGTeamResult(battleTeam, this));
        }
    }

    public bool IsSelfCamp
    {
        get
        {
            return _m_bIsSelfCamp;
        }
    }

    public long CampID
    {
        get
        {
            return _m_lCampID;
        }
    }

    public int Count
    {
        get
        {
            return _m_lTeamResultList == null ? 0 : _m_lTeamResultList.Count;
        }
    }

    public EWCGCampBattleResults FinalCampBattleResult
    {
        get
        {
            return _m_eCampBattleResult;
        }
    }

    /// <summary>
    /// The order matters: honor counts must be current before _calcuMvpTeam, which uses HonorNum as
    /// its first tie-breaker, and the honor bitmasks are built last.
    /// </summary>
    public void calcuMvpAndHonorMvpInfo()
    {
        if (_m_lTeamResultList != null)
        {
            WCGTeamResult result;
            for (int i = 0; i < _m_lTeamResultList.Count; i++)
            {
                result = _m_lTeamResultList[i];
                if (result == null)
                {
                    continue;
                }
                result.caluHonorCount();
            }
        }
        this._calcuMvpTeam();
        this._calcuHonorMvpInfo();
    }

    private void _calcuHonorMvpInfo()
    {
        WCGTeamResult result;
        for (int i = 0; i < _m_lTeamResultList.Count; i++)
        {
            result = _m_lTeamResultList[i];
            if (result == null)
            {
                continue;
            }
            result.cacluHonorInfo();
        }
    }

    public WCGTeamResult getTeamResultByIndex(int _index)
    {
        if (_m_lTeamResultList == null)
        {
            return null;
        }
        // An index outside the list throws from the List indexer.
        return _m_lTeamResultList[_index];
    }

    /// <summary>
    /// Returns the first team whose group object id matches, or null when none matches or the list
    /// is null.
    /// </summary>
    public WCGTeamResult getTeamResultByGroupID(long _groupID)
    {
        if (_m_lTeamResultList == null)
        {
            return null;
        }
        WCGTeamResult result;
        for (int i = 0; i < _m_lTeamResultList.Count; i++)
        {
            result = _m_lTeamResultList[i];
            if (result == null || result.Team == null || result.Team.GroupObj == null)
            {
                continue;
            }
            if (result.Team.GroupObj.id == _groupID)
            {
                return result;
            }
        }
        return null;
    }

    /// <summary>
    /// Chooses the single MVP team: the highest MVPScore wins, ties go to the higher HonorNum, and
    /// remaining ties go to the lower player uid. For example, scores 7.5 and 7.5 with honors 2 and
    /// 2 and uids 10 and 7 pick the team with uid 7.
    /// </summary>
    private void _calcuMvpTeam()
    {
        if (_m_lTeamResultList == null)
        {
            return;
        }
        WCGTeamResult result = null;
        WCGTeamResult resultMax = null;
        for (int i = 0; i < _m_lTeamResultList.Count; i++)
        {
            result = _m_lTeamResultList[i];
            if (result == null)
            {
                continue;
            }
            if (resultMax == null || result.MVPScore > resultMax.MVPScore)
            {
                resultMax = result;
                continue;
            }
            if (result.MVPScore != resultMax.MVPScore)
            {
                continue;
            }
            if (result.HonorNum > resultMax.HonorNum)
            {
                resultMax = result;
                continue;
            }
            if (result.HonorNum != resultMax.HonorNum)
            {
                continue;
            }
            // When uids are equal, the later team in the list replaces the current best.
            resultMax = result.Team.Player.uid > resultMax.Team.Player.uid ? resultMax : result;
        }
        if (resultMax != null)
        {
            resultMax.IsMvp = true;
        }
    }

    public float getActorDataByPrecent(WCGTeamResult _teamResult, EWCGActorType _actorType, EWCGActorDataAnalysisType _actorDataAnalysisType)
    {
        // A team that is null or belongs to another camp yields 0, and so does a zero total below,
        // which prevents division by zero.
        if (_teamResult == null || _teamResult.Team == null || _teamResult.Team.campInfo == null || _teamResult.Team.campInfo.CampID != _m_lCampID)
        {
            return 0;
        }
        WCGTeamResult result;
        long totalData = 0;
        for (int i = 0; i < _m_lTeamResultList.Count; i++)
        {
            result = _m_lTeamResultList[i];
            if (result == null)
            {
                continue;
            }
            // The denominator sums this actor type's statistic over every team in the camp. A team
            // with 30 out of a total of 120 gets 0.25.
            totalData += result.Team.DataAnalysisMgr.getActorDateSumWithType(_actorType, _actorDataAnalysisType);
        }
        if (totalData == 0)
        {
            return 0;
        }
        return (float)_teamResult.Team.DataAnalysisMgr.getActorDateSumWithType(_actorType, _actorDataAnalysisType) / totalData;
    }

    public float getResDataByPercent(WCGTeamResult _teamResult, EWCGResouceType _resourceType)
    {
        // As in the actor version, the result is 0 for a team from another camp or when the total
        // is 0.
        if (_teamResult == null || _teamResult.Team == null || _teamResult.Team.campInfo == null || _teamResult.Team.campInfo.CampID != _m_lCampID)
        {
            return 0;
        }
        WCGTeamResult result;
        long totalData = 0;
        for (int i = 0; i < _m_lTeamResultList.Count; i++)
        {
            result = _m_lTeamResultList[i];
            if (result == null)
            {
                continue;
            }
            // Only the TOTALNUM figure for the resource type is used, in both the total and the
            // team's own value.
            totalData += result.Team.DataAnalysisMgr.getResDataSumWithDataType(_resourceType, EWCGResourceDataAnalysisType.TOTALNUM);
        }
        if (totalData == 0)
        {
            return 0;
        }
        return (float)_teamResult.Team.DataAnalysisMgr.getResDataSumWithDataType(_resourceType, EWCGResourceDataAnalysisType.TOTALNUM) / totalData;
    }

    public float getAllActorDataByPercent(WCGTeamResult _teamResult, EWCGActorDataAnalysisType _actorDataAnalysisType)
    {
        // Same guards as the other percent methods.
        if (_teamResult == null || _teamResult.Team == null || _teamResult.Team.campInfo == null || _teamResult.Team.campInfo.CampID != _m_lCampID)
        {
            return 0;
        }
        WCGTeamResult result;
        long totalData = 0;
        for (int i = 0; i < _m_lTeamResultList.Count; i++)
        {
            result = _m_lTeamResultList[i];
            if (result == null)
            {
                continue;
            }
            // The sum covers all actor types for the given statistic across the camp's teams.
            totalData += result.Team.DataAnalysisMgr.getAllActorSumDataWithType(_actorDataAnalysisType);
        }
        if (totalData == 0)
        {
            return 0;
        }
        return (float)_teamResult.Team.DataAnalysisMgr.getAllActorSumDataWithType(_actorDataAnalysisType) / totalData;
    }

    public float getPlayerDataWithTypeByPercent(WCGTeamResult _teamResult, EWCGBattlePlayerDataAnalysisType _type)
    {
        // Same guards: a foreign or null team gives 0.
        if (_teamResult == null || _teamResult.Team == null || _teamResult.Team.campInfo == null || _teamResult.Team.campInfo.CampID != _m_lCampID)
        {
            return 0;
        }
        WCGTeamResult result;
        long totalData = 0;
        for (int i = 0; i < _m_lTeamResultList.Count; i++)
        {
            result = _m_lTeamResultList[i];
            if (result == null)
            {
                continue;
            }
            // Player-level statistics are summed over the camp's teams to form the denominator.
            totalData += result.Team.DataAnalysisMgr.getPlayerDataWithType(_type);
        }
        if (totalData == 0)
        {
            return 0;
        }
        return (float)_teamResult.Team.DataAnalysisMgr.getPlayerDataWithType(_type) / totalData;
    }
}
