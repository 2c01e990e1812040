/*
 * Team skills for one side: WCGTeamSkillMgr holds the live TeamSkillObj list, caps its size and
 * ticks every skill, while each TeamSkillObj tracks its own cooldowns, use count and reset cost.
 * Every skill id is first filtered through the race's team_skill_list in getTeamSkillRef, so ids
 * outside that list are never created. Using a skill runs its trigger list and can remove the
 * skill from the manager once its uses run out. Adding and removing extra skills notify
 * WCGTeamSkillAddMonoTask and WCGTeamSkillRemoveMonoTask. toSkillInfo and fromSkillInfo copy a
 * skill's counters to and from a ZALSALIO_010_002_Iner_ActorTeamSkillInfo record.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class WCGTeamSkillMgr
{
    private WCGBattleTeam _m_tTeam;
    /// <summary>
    /// Cap on the skill count: the battle manager's MaxTeamSkillNum in battle, or the number of
    /// starting skills outside battle.
    /// </summary>
    private int _m_iMaxSkillNum;
    private Action<TeamSkillObj> _m_dAddTeamSkill;
    private Action<TeamSkillObj> _m_dRemoveTeamSkill;

    private List<TeamSkillObj> _m_lSkillList = new List<TeamSkillObj>();
    /// <summary>
    /// Ids the race allows; getTeamSkillRef rejects anything not in it. The constructors assign the
    /// race reference's own list object here.
    /// </summary>
    private List<long> _m_lCanUseTeamSkillList = new List<long>();

    /// <summary>
    /// Builds the starting skills from the battle manager's TeamSkillList, keeping only ids the
    /// race allows whose reference is marked default_use. With a null team or RaceObj it returns
    /// early with no skills, a cap of 0 and an empty allowed list.
    /// </summary>
    public WCGTeamSkillMgr(WCGBattleTeam _team, List<long>_skillList = null)
    {
        _m_tTeam = _team;
        if (_m_tTeam == null || _team.RaceObj == null) { return; }
        List<long> list = _m_tTeam.BattleMgr.TeamSkillList;
        
        if (_team != null && _team.RaceObj != null)
        {
            _m_lCanUseTeamSkillList = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_team.RaceObj.raceId).team_skill_list;
        }

        TeamSkillObj obj = null;
        WCGTeamSkillRefObj refObj = null;
        for (int i = 0; i < list.Count; i++)
        {
            refObj = getTeamSkillRef(list[i]);

            if (refObj == null)
            {
                continue;
            }

            if (!refObj.default_use)
            {
                continue;
            }

            obj = TeamSkillObj.CreateSkill(this, refObj);
            if (obj != null)
            {
                _m_lSkillList.Add(obj);
            }
        }
        // The cap is read after the defaults are built, and nothing checks them against it.
        _m_iMaxSkillNum = _m_tTeam.BattleMgr.MaxTeamSkillNum;
        _m_dAddTeamSkill = null;
        _m_dRemoveTeamSkill = null;
    }

    /// <summary>
    /// Outside a battle (no team): the race's team skills that are granted at the start.
    /// </summary>
    public WCGTeamSkillMgr(long _raceID, List<long> _skillList = null)
    {
        TeamSkillObj obj = null;
        WCGRaceRefObj raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_raceID);
        // A missing race or skill list gives an empty allowed list, so no skill is created.
        _m_lCanUseTeamSkillList = (raceRef == null || raceRef.team_skill_list == null) ? new List<long>() : raceRef.team_skill_list;
        List<long> list = _m_lCanUseTeamSkillList;
        WCGTeamSkillRefObj refObj = null;
        for (int i = 0; i < list.Count; i++)
        {
            refObj = getTeamSkillRef(list[i]);

            if (refObj == null)
            {
                continue;
            }

            if (!refObj.default_use)
            {
                continue;
            }

            obj = TeamSkillObj.CreateSkill(this, refObj);
            if (obj != null)
            {
                _m_lSkillList.Add(obj);
            }
        }
        // Team stays null in this mode; e.g. three default_use skills give a cap of 3.
        _m_iMaxSkillNum = _m_lSkillList.Count;
        _m_dAddTeamSkill = null;
        _m_dRemoveTeamSkill = null;
    }

    public int Count { get { return _m_lSkillList.Count; } }
    public TeamSkillObj this[int i] { get { return _m_lSkillList[i]; } }
    public WCGBattleTeam Team { get { return _m_tTeam; } }
    public Action<TeamSkillObj> AddTeamSkill
    {
        get { return _m_dAddTeamSkill; }
        set { _m_dAddTeamSkill = value; }
    }
    public Action<TeamSkillObj> RemoveTeamSkill
    {
        get { return _m_dRemoveTeamSkill; }
        set { _m_dRemoveTeamSkill = value; }
    }

    /// <summary>
    /// Linear search by reference id; returns null when no skill matches.
    /// </summary>
    public TeamSkillObj GetSkill(long _skillId)
    {
        for (int i = 0; i < _m_lSkillList.Count; i++)
        {
            TeamSkillObj skillObj = _m_lSkillList[i];

            if(skillObj == null)
            {
                return null;
            }

            if (skillObj.SkillRef.id == _skillId)
            {
                return skillObj;
            }
        }

        return null;
    }

    /// <summary>
    /// Each call moves every skill's timers by one scaled step; _timeline is passed on, but
    /// TickSkill does not read it.
    /// </summary>
    public void Tick(long _timeline)
    {
        for (int i = 0; i < _m_lSkillList.Count; i++)
        {
            _m_lSkillList[i].TickSkill(_timeline);
        }
    }

    /// <summary>
    /// Returns true whenever the skill exists, even when that use was its last and it has just been
    /// removed; false only for an unknown id.
    /// </summary>
    public bool UseSkill(_AWCGAIBasicTarInfo _target, long _skillId, bool _isFreeUse, int _deep, long _timeline)
    {
        TeamSkillObj obj = GetSkill(_skillId);

        if (obj == null)
        {
            return false;
        }

        if (!obj.UseSkill(_target, _isFreeUse, _deep, _timeline))
        {
            removeExtSkill(obj);
        }
        return true;
    }

    /// <summary>
    /// A skill outside the race's list is refused before anything is removed. When the list is
    /// full, replaceable skills are removed one by one until a slot frees up; if none can be removed
    /// the new skill is refused.
    /// </summary>
    public bool AddExtRaceSkill(long _raceSkillId)
    {
        if (_m_lSkillList == null || _m_tTeam == null || _m_tTeam.RaceObj == null)
        {
            return false;
        }
        WCGTeamSkillRefObj refObj = getTeamSkillRef(_raceSkillId);
        if (refObj == null)
        {
            return false;
        }
        TeamSkillObj obj = null;

        // i advances only when nothing was removed at slot i, since a removal shifts the next
        // skill into it, and the loop stops once the count drops below the cap. Example: cap 3
        // with [A fixed, B replaceable, C replaceable] removes only B, leaving [A, C], then the
        // new skill is added.
        for (int i = 0; i < _m_lSkillList.Count; )
        {
            obj = _m_lSkillList[i];
            if (obj == null)
            {
                // Null slots are dropped without any notification.
                _m_lSkillList.RemoveAt(i);
                continue;
            }

            if (_m_lSkillList.Count >= _m_iMaxSkillNum && obj.IsCanBeReplece)
            {
                 if (!removeExtSkill(obj))
                 {
                     i++;
                 }
            }
            else
            {
                i++;
            }

            if (_m_lSkillList.Count < _m_iMaxSkillNum)
            {
                break;
            }
        }

        // Reached when no replaceable skill could be removed; nothing is added.
        if (_m_lSkillList.Count >= _m_iMaxSkillNum)
        {
            return false;
        }

        // refObj is non-null here, so CreateSkill returns an object and the add notification
        // fires.
        obj = TeamSkillObj.CreateSkill(this, refObj);
        if (obj != null)
        {
            _m_lSkillList.Add(obj);
            WCGTeamSkillAddMonoTask.dealAction(this, obj);
        }
        return true;
    }

    /// <summary>
    /// Restores one skill with its saved counters. Unlike AddExtRaceSkill it ignores the cap and
    /// sends no add notification; an id outside the race's list returns false.
    /// </summary>
    public bool initRaceSkillWithReconnect(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamSkillInfo _info)
    {
        if (_m_lSkillList == null || _m_tTeam == null || _m_tTeam.RaceObj == null)
        {
            return false;
        }
        WCGTeamSkillRefObj refObj = getTeamSkillRef(_info.getSkillId());
        if (refObj == null)
        {
            return false;
        }

        TeamSkillObj skillObj = TeamSkillObj.CreateSkill(this, refObj, _info);
        if (skillObj != null)
        {
            _m_lSkillList.Add(skillObj);
        }
        return true;
    }

    /// <summary>
    /// Sends the removal notification only when the skill was actually in the list; UseSkill and
    /// AddExtRaceSkill both depend on this bool.
    /// </summary>
    public bool removeExtSkill(TeamSkillObj _skill)
    {
        if (_skill == null)
        {
            return false;
        }

        if (!_m_lSkillList.Remove(_skill))
        {
            return false;
        }
        
        WCGTeamSkillRemoveMonoTask.dealAction(this, _skill);
        return true;
    }

    /// <summary>
    /// Clears every skill, defaults included, without removal notifications.
    /// </summary>
    public void clearTeamExtSkillInfo()
    {
        if (_m_lSkillList != null)
        {
            _m_lSkillList.Clear();
        }
    }

    /// <summary>
    /// Both filters apply: the id must be in the race's allowed list and must also have a reference
    /// in teamSkillMap, otherwise null.
    /// </summary>
    WCGTeamSkillRefObj getTeamSkillRef(long _teamSkillID)
    {
        if (_m_lCanUseTeamSkillList == null || !_m_lCanUseTeamSkillList.Contains(_teamSkillID))
        {
            return null;
        }
        return WCGSingleton<WCGRefCoreMgr>.instance.teamSkillMap.getRef(_teamSkillID);
    }
}

public class TeamSkillObj
{
    private WCGTeamSkillMgr _m_sSkillMgr;
    private WCGTeamSkillRefObj _m_sSkillRef;

    /// <summary>
    /// Count of paid uses; it selects the reset_cost tier.
    /// </summary>
    private int _m_iCdIndex;
    /// <summary>
    /// Count of free uses, starting at -1, so the first free use moves it to 0, which selects the
    /// first cd_list entry.
    /// </summary>
    private int _m_iFreeCdIndex;
    /// <summary>
    /// Remaining cooldown; at 0 or below the next use is free.
    /// </summary>
    private long _m_lCDTime;
    /// <summary>
    /// Full length of the current cooldown, used as the denominator of cdProgress.
    /// </summary>
    private long _m_lCurCDTime;
    /// <summary>
    /// Remaining minimum gap between uses, restarted from min_cd_ms after each use that leaves uses
    /// remaining.
    /// </summary>
    private long _m_lMinCDTime;
    private int _m_iUseMaxNum;
    protected TeamSkillObj(WCGTeamSkillMgr _skillMgr, WCGTeamSkillRefObj _skillRef)
    {
        _m_iCdIndex = 0;
        _m_iFreeCdIndex = -1;
        _m_lCDTime = _skillRef.init_cd;
        _m_lCurCDTime = _skillRef.init_cd;
        _m_lMinCDTime = 0;
        _m_sSkillMgr = _skillMgr;
        _m_sSkillRef = _skillRef;
        _m_iUseMaxNum = _skillRef.use_num;
    }

    public WCGTeamSkillRefObj SkillRef { get { return _m_sSkillRef; } }
    public WCGTeamSkillMgr SkillMgr { get { return _m_sSkillMgr; } }
    public bool IsCanBeReplece { get { return _m_sSkillRef == null ? true : _m_sSkillRef.is_can_be_replece; } }
    public int UseMaxNum { get { return _m_iUseMaxNum; } }
    public int CDIndex { get { return _m_iCdIndex; } }
    public int freeCDIndex { get { return _m_iFreeCdIndex; } }

    /// <summary>
    /// The tier is the paid-use count clamped to 1..Count, minus one: with 3 tiers, CdIndex 0 or 1
    /// picks entry 0 and CdIndex 5 picks entry 2. Unlike reset_cost it ignores the free state and
    /// the team cost modifier.
    /// </summary>
    public int curProduceCost
    {
        get
        {
            return SkillRef.reset_cost.Count == 0 ? 0 : SkillRef.reset_cost[Mathf.Clamp(_m_iCdIndex, 1, SkillRef.reset_cost.Count) - 1].produce_cost;
        }
    }

    public EWCGTeamSkillSignType SignTpye { get { return (EWCGTeamSkillSignType)(SkillRef == null ? 0 : SkillRef.sign_type); } }

    /// <summary>
    /// Fraction of the cooldown elapsed: CDTime 3000 of 10000 gives 0.7. A zero full length counts
    /// as done, and the value can pass 1 once CDTime ticks below zero.
    /// </summary>
    public float cdProgress
    {
        get
        {
            if (_m_lCurCDTime > 0)
            {
                return 1f - ((float)_m_lCDTime / (float)_m_lCurCDTime);
            }

            return 1f;
        }
    }

    /// <summary>
    /// Fraction of the minimum gap still remaining, falling from 1 to 0, which is the opposite
    /// direction to cdProgress; 0 when the reference sets no minimum gap.
    /// </summary>
    public float useCDProgress
    {
        get 
        {
            if (_m_sSkillRef.min_cd_ms > 0)
            {
                return (float)_m_lMinCDTime / _m_sSkillRef.min_cd_ms;
            }

            return 0;
        }
    }

    /// <summary>
    /// 重置费用
    /// </summary>
    public long reset_cost
    {
        get
        {
            if (_m_sSkillRef.reset_cost.Count == 0 || CanFreeUse())
            {
                return 0;
            }
            else
            {
                // With CdIndex 0 tier 1 is used, otherwise min(Count, CdIndex), which matches
                // curProduceCost. The base cost is then scaled by TEAMSKILL_COST_PER in
                // ten-thousandths: 200 with +2500 gives 200 * 12500 / 10000 = 250.
                int index = 0;
                if (_m_iCdIndex <= 0 && !CanFreeUse())
                {
                    index = Mathf.Min(_m_sSkillRef.reset_cost.Count, 1);
                }
                else
                {
                    index = Mathf.Min(_m_sSkillRef.reset_cost.Count, _m_iCdIndex);
                }
                return _m_sSkillRef.reset_cost[index - 1].produce_cost * (10000L + _m_sSkillMgr.Team.GetProperty(EWCGTeamPropertyType.TEAMSKILL_COST_PER)) / 10000L;
            }
        }
    }

    /// <summary>
    /// 重置计费单位，金币或强化符
    /// </summary>
    public EWCGResouceType costType
    {
        get
        {

            // GOLD is reported exactly when reset_cost returns 0 through its first branch;
            // otherwise the same tier choice is used, so the amount and its resource type come
            // from one entry.
            if (_m_sSkillRef.reset_cost.Count == 0 || CanFreeUse())
            {
                return EWCGResouceType.GOLD;
            }
            else
            {
                int index = 0;
                if (_m_iCdIndex <= 0 && !CanFreeUse())
                {
                    index = Mathf.Min(_m_sSkillRef.reset_cost.Count, 1);
                }
                else
                {
                    index = Mathf.Min(_m_sSkillRef.reset_cost.Count, _m_iCdIndex);
                }
                return _m_sSkillRef.reset_cost[index - 1].cost_resource_type;
            }
        }
    }

    public static TeamSkillObj CreateSkill(WCGTeamSkillMgr _skillMgr, WCGTeamSkillRefObj _skillRef)
    {
        if (_skillRef == null)
        {
            return null;
        }

        return new TeamSkillObj(_skillMgr, _skillRef);
    }

    /// <summary>
    /// Counters are loaded after construction, overwriting the reference's initial values.
    /// </summary>
    public static TeamSkillObj CreateSkill(WCGTeamSkillMgr _skillMgr, WCGTeamSkillRefObj _skillRef, ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamSkillInfo _info)
    {
        if (_skillRef == null)
        {
            return null;
        }

        TeamSkillObj skillObj = new TeamSkillObj(_skillMgr, _skillRef);
        skillObj.fromSkillInfo(_info);
        return skillObj;
    }

    /// <summary>
    /// True once the cooldown has run out; while it is true reset_cost is 0.
    /// </summary>
    public bool CanFreeUse()
    {
        return _m_lCDTime <= 0;
    }

    public bool isCdEnable()
    {
        return _m_lMinCDTime <= 0;
    }

    /// <summary>
    /// Each tick subtracts 100 scaled by TEAMSKILL_TIME_PER in ten-thousandths: +5000 subtracts 150
    /// and -10000 subtracts 0. Timers are not clamped, so they can end below zero.
    /// </summary>
    public void TickSkill(long _timeLine)
    {
        if (_m_lCDTime > 0)
        {
            _m_lCDTime -= (100L * (10000L + _m_sSkillMgr.Team.GetProperty(EWCGTeamPropertyType.TEAMSKILL_TIME_PER))) / 10000L;
        }

        if (_m_lMinCDTime > 0)
        {
            _m_lMinCDTime -= (100L * (10000L + _m_sSkillMgr.Team.GetProperty(EWCGTeamPropertyType.TEAMSKILL_TIME_PER))) / 10000L;
        }
    }

    /// <summary>
    /// 使用
    /// </summary>
    /// <param name="_isFreeUse">是否是免费使用, 对于取消选中, 不返回金钱从而不增加状态</param>
    public bool UseSkill(_AWCGAIBasicTarInfo _target, bool _isFreeUse, int _deep, long _timeline)
    {
        // Triggers run first, before any counter changes. A free use advances the free counter and
        // restarts the cooldown from cd_list; a paid use only advances the paid counter, raising
        // the next reset_cost tier, and leaves the cooldown as it is.
        WCGSingleton<WCGTeamTriggerDealMgr>.instance.dealTrigger(_m_sSkillRef.trigger_list, _m_sSkillMgr.Team, _target, _deep, _timeline);

        if (_isFreeUse)
        {
            _m_iFreeCdIndex++;
            _m_lCDTime = SkillCurCDStage();
            _m_lCurCDTime = SkillCurCDStage();
        }
        else
        {
            _m_iCdIndex++;
        }

        // Returns false when this use brings the count to exactly 0, and the minimum gap is then
        // not restarted; a use_num of 0 or below moves away from 0 and never ends the skill.
        _m_iUseMaxNum -= 1;

        if (_m_iUseMaxNum == 0)
        {
            return false;
        }

        _m_lMinCDTime = _m_sSkillRef.min_cd_ms;

        return true;
    }

    /// <summary>
    /// _m_lCurCDTime is not saved; fromSkillInfo rebuilds it from the free counter.
    /// </summary>
    public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamSkillInfo toSkillInfo()
    {
        ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamSkillInfo info = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamSkillInfo();
        info.setSkillId(_m_sSkillRef.id);
        info.setCdIndex(_m_iCdIndex);
        info.setFreeUsedTime(_m_iFreeCdIndex);
        info.setCdTime(_m_lCDTime);
        info.setMinCdTime(_m_lMinCDTime);
        info.setUseMaxNum(_m_iUseMaxNum);
        return info;
    }

    public void fromSkillInfo(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorTeamSkillInfo _info)
    {
        _m_iCdIndex = _info.getCdIndex();
        _m_iFreeCdIndex = _info.getFreeUsedTime();
        _m_lCDTime = _info.getCdTime();
        _m_lMinCDTime = _info.getMinCdTime();
        _m_iUseMaxNum = _info.getUseMaxNum();
        _m_lCurCDTime = SkillCurCDStage();
    }

    /// <summary>
    /// Cooldown for the current free stage: the free counter clamped to the last cd_list entry, or
    /// 0 before any free use or with no list. With cd_list [5000, 8000], counters 0, 1 and 4 give
    /// 5000, 8000 and 8000.
    /// </summary>
    public long SkillCurCDStage()
    {
        if (_m_sSkillRef == null || _m_sSkillRef.cd_list == null || _m_sSkillRef.cd_list.Count == 0)
        {
            return 0;
        }

        if (_m_iFreeCdIndex < 0)
        {
            return 0;
        }

        return _m_sSkillRef.cd_list[Mathf.Min(_m_sSkillRef.cd_list.Count - 1, _m_iFreeCdIndex)];
    }
}
