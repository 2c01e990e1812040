/*
 * Holds per-camp battle results and picks the holders of each team honor. Camps are added one at a
 * time from camp info. calcuHonorTeam walks every honor in the reference map except MVP. For each
 * one it marks the candidate teams with the highest comparison value across all camps. Afterwards
 * each camp computes its own MVP and honor summary. Lookups return the first matching camp or
 * team, or null.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGStageBattleResult
{
    //阵营结果列表
    List<WCGCampResult> _m_lCampResultList;

    public WCGStageBattleResult()
    {
        _m_lCampResultList = new List<WCGCampResult>();
    }

    /// <summary>
    /// Returns the first non-null camp whose self flag equals the argument. With several enemy
    /// camps, passing false yields only the first of them.
    /// </summary>
    public WCGCampResult getCampResultWithInSelf(bool _self)
    {
        if (_m_lCampResultList == null)
        {
            return null;
        }

        foreach (WCGCampResult eachResult in _m_lCampResultList)
        {
            if (eachResult == null)
            {
                continue;
            }
            if (eachResult.IsSelfCamp == _self)
            {
                return eachResult;
            }
        }

        return null;
    }

    public void addCamp(WCGBattleCampInfo _campInfo)
    {
        if (_m_lCampResultList == null)
        {
            return;
        }
        _m_lCampResultList.Add(new WCGCampResult(_campInfo));
    }

    public void calcuHonorTeam()
    {
        WCGCampResult campResult;
        WCGBattleHonorRefObj battleHonorInfoRefObj;
        WCGTeamResult teamResult;
        honorScoreInfo currHonorScoreInfo;
        List<honorScoreInfo> bestHonorScoreInfoList = new List<honorScoreInfo>();
        long bestHonorValue = 0;

        //分别计测各个leader荣誉
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.battleHonorInfoMap.refList.Count; i++)
        {
            battleHonorInfoRefObj = WCGSingleton<WCGRefCoreMgr>.instance.battleHonorInfoMap.getRef(i);
            // Best value and holder list are reset for each honor, so marks from one honor never
            // carry into the next.
            bestHonorValue = 0;
            bestHonorScoreInfoList.Clear();

            if (battleHonorInfoRefObj == null)
            {
                continue;
            }

            //MVP需要先忽略
            if (battleHonorInfoRefObj.honor_type == EWCGBattleSettlementHonor.MVP)
            {
                continue;
            }

            //首先寻找各个阵营的最佳情况
            for (int j = 0; j < _m_lCampResultList.Count; j++)
            {
                campResult = _m_lCampResultList[j];
                if (campResult == null)
                {
                    continue;
                }

                for (int k = 0; k < campResult.Count; k++)
                {
                    teamResult = campResult.getTeamResultByIndex(k);

                    if (teamResult == null)
                    {
                        continue;
                    }

                    currHonorScoreInfo = teamResult.getHonorInfoWithType(battleHonorInfoRefObj.honor_type);
                    // Teams without this honor, or not candidates for it, are never marked.
                    if (currHonorScoreInfo == null || !currHonorScoreInfo.IsCandidate)
                    {
                        continue;
                    }

                    // A strictly higher value unmarks every earlier holder of this honor and
                    // starts a new set, while a tie joins the set, so several teams can share one
                    // honor. Example: values 5, 8, 8 mark 5, then unmark it, then mark both 8s.
                    // Since the best starts at 0, a value of 0 ties and is marked while nothing
                    // higher has been seen, and negative values are never marked.
                    if (bestHonorValue < currHonorScoreInfo.HonorComparisonValue)
                    {
                        for (int n = 0; n < bestHonorScoreInfoList.Count; n++)
                        {
                            bestHonorScoreInfoList[n].setMvp(false);
                        }

                        bestHonorScoreInfoList.Clear();

                        currHonorScoreInfo.setMvp(true);
                        bestHonorValue = currHonorScoreInfo.HonorComparisonValue;
                        bestHonorScoreInfoList.Add(currHonorScoreInfo);
                    }
                    else if (bestHonorValue == currHonorScoreInfo.HonorComparisonValue)
                    {
                        currHonorScoreInfo.setMvp(true);
                        bestHonorScoreInfoList.Add(currHonorScoreInfo);
                    }
                }
            }
        }

        // Runs only after every honor has been decided, so each camp sees the final marks.
        for (int i = 0; i < _m_lCampResultList.Count; i++)
        {
            campResult = _m_lCampResultList[i];
            if (campResult == null)
            {
                continue;
            }
            campResult.calcuMvpAndHonorMvpInfo();
        }
    }

    public WCGTeamResult getTeamResult(WCGBattleTeam _team)
    {
        if (_m_lCampResultList == null)
        {
            return null;
        }

        foreach (WCGCampResult eachResult in _m_lCampResultList)
        {
            if (eachResult == null)
            {
                continue;
            }
            // _team and its GroupObj must be non-null. The first camp holding a team with that
            // group id supplies the result.
            WCGTeamResult teamResult = eachResult.getTeamResultByGroupID(_team.GroupObj.id);
            if (teamResult != null)
            {
                return teamResult;
            }
        }
        return null;
    }
}
