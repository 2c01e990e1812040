/*
 * Holds settlement honors for one team. honorScoreInfo stores one honor's raw score, capped score,
 * candidacy, comparison value and MVP flag. WCGTeamResult's constructor fills one honorScoreInfo
 * per configured honor, using the score formula chosen by its camp's win, lose or draw result, and
 * adds the capped scores into an MVP score. The camp later calls caluHonorCount and cacluHonorInfo
 * to count and bit-pack the honors flagged as MVP, and the percent getters pass through to the
 * camp result.
 */
using System.Collections.Generic;
using UnityEngine;

public class honorScoreInfo
{
    private EWCGBattleSettlementHonor _m_eHonorType;
    /// <summary>
    /// This is the score before capping at the honor's top_score; _m_iHonorScore holds the capped
    /// value.
    /// </summary>
    private long _m_iOriHonorScore;
    private long _m_iHonorScore;
    /// <summary>
    /// This field starts false and changes only through setMvp.
    /// </summary>
    private bool _m_bIsMvp;
    private bool _m_bIsCandidate;
    private long _m_lHonorComparisonValue;

    public honorScoreInfo(EWCGBattleSettlementHonor _honorType, long _oriHonorScore, long _honorScore, bool _isCandidate, long _honorComparisonValue)
    {
        this._m_eHonorType = _honorType;
        this._m_iHonorScore = _honorScore;
        this._m_iOriHonorScore = _oriHonorScore;
        this._m_bIsCandidate = _isCandidate;
        this._m_lHonorComparisonValue = _honorComparisonValue;
    }

    public EWCGBattleSettlementHonor HonorType
    {
        get
        {
            return _m_eHonorType;
        }
    }

    public long OriHonorScore
    {
        get
        {
            return _m_iOriHonorScore;
        }
    }

    public long HonorScore
    {
        get
        {
            return _m_iHonorScore;
        }
    }

    public bool IsMvp
    {
        get
        {
            return _m_bIsMvp;
        }
    }

    public bool IsCandidate
    {
        get
        {
            return _m_bIsCandidate;
        }
    }

    public long HonorComparisonValue
    {
        get
        {
            return _m_lHonorComparisonValue;
        }
    }

    public void setMvp(bool _isMvp)
    {
        _m_bIsMvp = _isMvp;
    }
}

public class WCGTeamResult
{
    /// <summary>
    /// This field holds the team the result describes, despite its prefix.
    /// </summary>
    private WCGBattleTeam _m_bTeam;
    private List<honorScoreInfo> _m_lHonorScoreInfoList;
    private float _m_fMvpScore;
    private bool _m_bIsMvp;
    private WCGCampResult _m_dCampResult;
    private long _m_lHonorNum;
    /// <summary>
    /// This field is a bitmask with one bit per honor type that this team holds as MVP, filled by
    /// cacluHonorInfo.
    /// </summary>
    private long _m_lHonorInfo;

    public WCGTeamResult(WCGBattleTeam _team, WCGCampResult _camp)
    {
        this._m_dCampResult = _camp;
        _m_bTeam = _team;
        _m_lHonorScoreInfoList = new List<honorScoreInfo>();
        _m_fMvpScore = 0;
        _m_bIsMvp = false;
        _m_lHonorNum = 0;
        // The camp result must be assigned before this call, because the formula choice reads its
        // final outcome.
        cacluAllHonor();
    }

    public float MVPScore
    {
        get
        {
            return _m_fMvpScore;
        }
    }

    public WCGBattleTeam Team
    {
        get
        {
            return _m_bTeam;
        }
    }

    public long HonorNum
    {
        get
        {
            return _m_lHonorNum;
        }
    }

    public bool IsMvp
    {
        get
        {
            return _m_bIsMvp;
        }
        set
        {
            _m_bIsMvp = value;
        }
    }

    public WCGCampResult CampResult
    {
        get
        {
            return _m_dCampResult;
        }
    }

    public float getPlayerDataWithTypeByPercent(EWCGBattlePlayerDataAnalysisType _type)
    {
        if (_m_dCampResult == null)
        {
            return 0f;
        }
        return _m_dCampResult.getPlayerDataWithTypeByPercent(this, _type);
    }

    /// <summary>
    /// Sets bit n for every honor of type n flagged as MVP. For example, MVP honors of types 0 and
    /// 3 give 1 + 8 = 9. The mask is only ORed into, never reset, so repeat calls keep earlier
    /// bits.
    /// </summary>
    public void cacluHonorInfo()
    {
        for (int i = 0; i < _m_lHonorScoreInfoList.Count; i++)
        {
            if (_m_lHonorScoreInfoList[i].IsMvp)
            {
                _m_lHonorInfo |= ((long)1) << ((int)_m_lHonorScoreInfoList[i].HonorType);
            }
        }
    }

    public float getAllActorDataByPercent(EWCGActorDataAnalysisType _dataType)
    {
        if (this._m_dCampResult == null)
            return 0;
        return this._m_dCampResult.getAllActorDataByPercent(this, _dataType);
    }

    public float getActorDataByPrecent(EWCGActorType _Actortype, EWCGActorDataAnalysisType _dataType)
    {
        if (_m_dCampResult == null)
        {
            return 0;
        }
        return this._m_dCampResult.getActorDataByPrecent(this, _Actortype, _dataType);
    }

    public float getResDataByPercent(EWCGResouceType _resourceType)
    {
        if (_m_dCampResult == null)
        {
            return 0;
        }
        return this._m_dCampResult.getResDataByPercent(this, _resourceType);
    }

    /// <summary>
    /// For each configured honor, in table order, this evaluates the formula for the camp's outcome
    /// at the current logic time, caps the result at top_score, and records candidacy and a
    /// comparison value. The list is not cleared first, so each call appends another full set of
    /// entries.
    /// </summary>
    public void cacluAllHonor()
    {
        if (_m_lHonorScoreInfoList == null)
        {
            return;
        }
        WCGBattleHonorRefObj honorInfo;
        WCGTeamVariableGroupObj formula;
        long _honorScore = 0;
        long _oriScore = 0;
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.battleHonorInfoMap.refList.Count; i++)
        {
            honorInfo = WCGSingleton<WCGRefCoreMgr>.instance.battleHonorInfoMap.refList[i];
            formula = null;
            // Without a camp result the formula stays null and is still passed to the evaluator.
            if (_m_dCampResult != null)
            {
                if (_m_dCampResult.FinalCampBattleResult == EWCGCampBattleResults.DRAW)
                {
                    formula = honorInfo.draw_score_formula;
                }
                else
                {
                    if (_m_dCampResult.FinalCampBattleResult == EWCGCampBattleResults.LOSE)
                    {
                        formula = honorInfo.lose_score_formula;
                    }
                    else
                    {
                        formula = honorInfo.win_score_formula;
                    }
                }
            }
            _oriScore = WCGSingleton<WCGTeamVariableDeal>.instance.CalculateVariableResult(
                _m_bTeam, formula, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
            // The raw score is kept alongside the capped one. For example, a raw 120 with a
            // top_score of 100 stores 120 and 100.
            if (_oriScore > honorInfo.top_score)
            {
                _honorScore = honorInfo.top_score;
            }
            else
            {
                _honorScore = _oriScore;
            }
            _m_lHonorScoreInfoList.Add(new honorScoreInfo(
                (EWCGBattleSettlementHonor)(i),
                _oriScore,
                _honorScore, 
                WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(honorInfo.limit_condition, _m_bTeam, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS),
                WCGSingleton<WCGTeamVariableDeal>.instance.CalculateVariableResult(_m_bTeam, honorInfo.honor_comparison, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS)
                ));
        }
        // The MVP score is the sum of the capped scores divided by 10. For example, capped scores
        // of 30 and 45 give 3.0 + 4.5 = 7.5.
        _m_fMvpScore = 0;
        for (int i = 0; i < _m_lHonorScoreInfoList.Count; i++)
        {
            _m_fMvpScore += _m_lHonorScoreInfoList[i].HonorScore / 10.0f;
        }
    }

    /// <summary>
    /// Recomputes HonorNum from zero as the number of honors flagged MVP, skipping null entries.
    /// </summary>
    public void caluHonorCount()
    {
        if (_m_lHonorScoreInfoList == null)
        {
            return;
        }
        _m_lHonorNum = 0;
        for (int i = 0; i < _m_lHonorScoreInfoList.Count; i++)
        {
            if (_m_lHonorScoreInfoList[i] == null)
            {
                continue;
            }
            _m_lHonorNum += _m_lHonorScoreInfoList[i].IsMvp ? 1 : 0;
        }
    }

    /// <summary>
    /// Returns the first entry whose type matches, or null.
    /// </summary>
    public honorScoreInfo getHonorInfoWithType(EWCGBattleSettlementHonor _type)
    {
        if (_m_lHonorScoreInfoList == null)
        {
            return null;
        }
        honorScoreInfo honorInfo;
        for (int i = 0; i < _m_lHonorScoreInfoList.Count; i++)
        {
            honorInfo = _m_lHonorScoreInfoList[i];
            if (honorInfo == null)
            {
                continue;
            }
            if (honorInfo.HonorType == _type)
            {
                return honorInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns false when no entry of that type exists.
    /// </summary>
    public bool isHonorMvpForType(EWCGBattleSettlementHonor _type)
    {
        if (_m_lHonorScoreInfoList == null)
        {
            return false;
        }
        honorScoreInfo honorInfo;
        for (int i = 0; i < _m_lHonorScoreInfoList.Count; i++)
        {
            honorInfo = _m_lHonorScoreInfoList[i];
            if (honorInfo == null)
            {
                continue;
            }
            if (honorInfo.HonorType == _type)
            {
                return honorInfo.IsMvp;
            }
        }
        return false;
    }
}
