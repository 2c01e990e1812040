/*
 * Keeps an actor's skill objects, the hero skills that can be used as active skills, and cooldown
 * timers keyed by group. Adding or removing a skill also adds or removes its property modifiers on
 * this manager's container and on the team's container, and adding or removing one through
 * AddSkill or RemoveSkill marks the active-skill list for refresh. Tick runs every skill's tick,
 * advances every cooldown by 100, then refreshes the active list once if marked. Trigger and Tick
 * loop over a copy of the skill list, so changes to it during a callback do not disturb the loop.
 * The to/from methods copy cooldowns and per-skill state into and out of message lists.
 */
using System;
using System.Collections.Generic;

using ZALSALIO.p010_BattleOp;

public class WCGActorSkillMgr
{
	private WCGActorLogic _m_sActor;
	private WCGPropertyContainer _m_pProperty;
	
	private List<ActorSkillObj> _m_lSkillList = new List<ActorSkillObj>();
	/// <summary>
	/// Reused snapshot buffer for Trigger and Tick.
	/// </summary>
	private List<ActorSkillObj> _m_lTempList = new List<ActorSkillObj>();
	
	/// <summary>
	/// Set whenever the skill list changes; cleared once _checkCanUseSkill has refreshed the active
	/// skills.
	/// </summary>
	private bool _m_bNeedCheckCanUseSkill;
    private List<WCGActorUseSkillInfo> _m_lCanUseSkillList = new List<WCGActorUseSkillInfo>();

    /// <summary>
    /// removeCD, ResetCD and addCD update an existing entry for a group before creating a new one.
    /// </summary>
    private List<SkillCDObj> _m_lCDList = new List<SkillCDObj>();

    public WCGActorSkillMgr(WCGActorLogic _actor)
	{
		_m_sActor = _actor;
        _m_pProperty = new WCGPropertyContainer();
        // Starting true makes the first Tick refresh every active-skill entry.
        _m_bNeedCheckCanUseSkill = true;
        _m_lCanUseSkillList = new List<WCGActorUseSkillInfo>();
        if(_m_sActor.ActorLevel != null && _m_sActor.ActorLevel.heroSkillList.Count > 0)
        {
            for(var i = 0; i < _m_sActor.ActorLevel.heroSkillList.Count; i ++)
            {
                _m_lCanUseSkillList.Add(new WCGActorUseSkillInfo(this ,_m_sActor.ActorLevel.heroSkillList[i]));
            }
        }
    }
	public WCGPropertyContainer property{get{return _m_pProperty;}}
	public WCGActorLogic Actor { get { return _m_sActor; } }
    // 获取技能列表
    public List<WCGActorUseSkillInfo> canUseSkillList{get{return _m_lCanUseSkillList;}}

    // 初始化技能
    public void initAddSkill(long _skillId, int _skillLv)
    {
        if(_skillId == 0)
        {
            return;
        }
        if(_skillLv <= 0)
        {
            _skillLv = Actor.level;
        }
        LANRARIASkillRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_skillId);
        if (refObj == null)
        {
            UnityEngine.Debug.LogError("没有找到技能数据 id:" + _skillId);
            return;
        }
        LANRARIASkillLevelObj levelObj = refObj.getLevelInfo(_skillLv);
        if (levelObj != null)
        {
            ActorSkillObj skillObj = new ActorSkillObj(this, refObj, levelObj, _skillLv);
            _m_lSkillList.Add(skillObj);
            // 增加部队属性
            this.property.addModifier(levelObj.skill_property);
            // 增加部队属性
            this.property.addModifier(levelObj.skill_property_up, skillObj.Level);
            // 增加队伍属性
            _m_sActor.BelongTeam.teamPropertyContainer.addModifier(levelObj.team_property);
        }
    }
    public void initAllSkillSfx()
    {
        // Queues each skill's effect setup as an action through WCGCommonActionMonoTask.
        for(var i = 0; i < _m_lSkillList.Count; i ++)
        {
            WCGCommonActionMonoTask.dealAction(_m_lSkillList[i]._initSkillSfx);
        }
    }

    // 增加技能
    public void AddSkill(long _skillId, int _skillLv)
	{
        // No check is made for an existing copy, so the same id and level can be added twice.
        if (_skillId == 0)
        {
            return;
        }
        if (_skillLv <= 0)
        {
            _skillLv = Actor.level;
        }
        LANRARIASkillRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_skillId);
        if(refObj == null)
        {
            UnityEngine.Debug.LogError("没有找到技能数据 id:" + _skillId);
            return;
        }
        LANRARIASkillLevelObj levelObj = refObj.getLevelInfo(_skillLv);
		if (levelObj != null)
		{
			ActorSkillObj skillObj = new ActorSkillObj(this, refObj, levelObj, _skillLv);
			_m_lSkillList.Add(skillObj);
			_m_bNeedCheckCanUseSkill = true;

            // 创建特效动作
            WCGCommonActionMonoTask.dealAction(skillObj._initSkillSfx);
			// 增加部队属性
			this.property.addModifier(levelObj.skill_property);
            // 增加部队属性
            this.property.addModifier(levelObj.skill_property_up, skillObj.Level);
            // 增加队伍属性
            _m_sActor.BelongTeam.teamPropertyContainer.addModifier(levelObj.team_property);
        }
	}

	// 移除技能
	public void RemoveSkill(long _skillId, int _skillLv)
	{
		// Removes only the first skill matching both id and level, reversing the three modifiers
		// added on insertion before discarding it.
		for (int i = 0; i < _m_lSkillList.Count; i++)
		{
			ActorSkillObj skillObj = _m_lSkillList[i];
			if (skillObj.SkillId == _skillId && skillObj.Level == _skillLv)
			{
				this.property.removeModifier(skillObj.property);
				// 减少部队属性
				this.property.removeModifier(skillObj.upProperty, skillObj.Level);
                // 减少队伍属性
                _m_sActor.BelongTeam.teamPropertyContainer.removeModifier(skillObj.teamProperty);
                skillObj.discard();
				_m_lSkillList.RemoveAt(i);
				_m_bNeedCheckCanUseSkill = true;
				break;
			}
		}
	}

    // 获取技能
    public WCGActorUseSkillInfo getUseSkillInfo(long _skillId)
    {
        // Returns the first entry whose hero skill id matches, or null.
        if (_m_lCanUseSkillList.Count <= 0)
        {
            return null;
        }
        for (int i = 0; i < _m_lCanUseSkillList.Count; i++)
        {
            if(_m_lCanUseSkillList[i].heroSkill.skill_id == _skillId)
            {
                return _m_lCanUseSkillList[i];
            }
        }
        return null;
    }

    // 获取可以释放的技能
    public WCGActorUseSkillInfo getCanUseSkillInfo()
    {
        if (_m_lCanUseSkillList.Count <= 0)
        {
            return null;
        }

        // List order acts as priority: the first usable skill is returned.
        for (int i = 0; i < _m_lCanUseSkillList.Count; i++)
        {
            if (_m_lCanUseSkillList[i].canUseHeroSkill())
            {
                return _m_lCanUseSkillList[i];
            }
        }

        return null;
    }

    // 获取可以释放的技能
    public WCGActorUseSkillInfo getCanUseSkillInfo(long _skillId)
    {
        if (_m_lCanUseSkillList.Count <= 0)
        {
            return null;
        }

        for (int i = 0; i < _m_lCanUseSkillList.Count; i++)
        {
            if (_m_lCanUseSkillList[i].heroSkill.skill_id == _skillId && _m_lCanUseSkillList[i].canUseHeroSkill())
            {
                return _m_lCanUseSkillList[i];
            }
        }

        return null;
    }

    // 获取释放的技能
    public ActorSkillObj GetCastSkillInfo(long _skillId)
    {
        // Level 0 selects the highest level owned for this id.
        return GetCastSkillInfo(_skillId, 0);
    }

    // 获取释放的技能
    public ActorSkillObj GetCastSkillInfo(long _skillId, int _skillLv)
    {
        ActorSkillObj skillObj = null;
        // For a level of 0 or less the highest matching level wins; owning 5->1 and 5->3, id 5
        // returns the level 3 object. A positive level needs an exact match.
        if (_skillLv <= 0)
        {
            ActorSkillObj _m_sActorSkillObj = null;
            for (int i = 0; i < _m_lSkillList.Count; i++)
            {
                _m_sActorSkillObj = _m_lSkillList[i];
                if (_m_sActorSkillObj.SkillId == _skillId)
                {
                    if(skillObj == null || _m_sActorSkillObj.Level > skillObj.Level)
                    {
                        skillObj = _m_sActorSkillObj;
                    }
                }
            }
            return skillObj;
        }

        for (int i = 0; i < _m_lSkillList.Count; i++)
        {
            skillObj = _m_lSkillList[i];
            if (skillObj.SkillId == _skillId && skillObj.Level == _skillLv)
            {
                return skillObj;
            }
        }

        return null;
    }

    /// <summary>
    /// 执行技能效果
    /// </summary>
    /// <param name="_type">效果触发类型</param>
    /// <param name="_target">被执行效果的目标</param>
    /// <param name="_deep">意义不明, 非负数就行, 应该是最近的序列数</param>
    public void Trigger(EWCGSkillTriggerType _type, _AWCGAIBasicTarInfo _target, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		// The snapshot lets effects add or remove skills without disturbing this loop.
		_m_lTempList.Clear();
		_m_lTempList.AddRange(_m_lSkillList);

		for (int i = 0; i < _m_lTempList.Count; i++)
		{
			_m_lTempList[i].TriggerEffect(_type, _target, _variableInfo, _deep, _timeline);
		}
	}

	/// <summary>
	/// 执行技能心跳
	/// </summary>
	/// <param name="_timeLine">当前世界时间</param>
	public void Tick(long _timeLine)
	{
		_m_lTempList.Clear();
		_m_lTempList.AddRange(_m_lSkillList);

		for (int i = 0; i < _m_lTempList.Count; i++)
		{
			_m_lTempList[i].TickSkill(_timeLine);
		}
        for(int i = 0;i < _m_lCDList.Count; i++)
        {
            // Cooldowns advance by a fixed 100 per Tick, whatever _timeLine holds.
            _m_lCDList[i].time += 100;
        }
        _checkCanUseSkill();
	}

	public override string ToString()
	{
		List<string> _list = new List<string>();
		for(int i = 0; i < _m_lSkillList.Count; i ++)
		{
			// Produces entries like "101->2", joined by ":" as in "101->2:205->1".
			_list.Add(_m_lSkillList[i].SkillId + "->" + _m_lSkillList[i].Level);
		}
		return string.Join(":", _list.ToArray());
	}

    // 清除技能
    public void Clear()
    {
        // Removes modifiers and discards every skill, but leaves the active-skill list, cooldowns
        // and refresh flag as they are.
        ActorSkillObj skillObj = null;
        for (int i = 0; i < _m_lSkillList.Count; i++)
        {
            skillObj = _m_lSkillList[i];
            this.property.removeModifier(skillObj.property);
            // 减少部队属性
            this.property.removeModifier(skillObj.upProperty, skillObj.Level);
            // 减少队伍属性
            _m_sActor.BelongTeam.teamPropertyContainer.removeModifier(skillObj.teamProperty);
            skillObj.discard();
        }
        _m_lSkillList.Clear();
    }


    #region 技能CD
    // 判断是否存在cd
    public bool checkCD(long _group)
    {
        SkillCDObj cdObj = null;
        for (int i = 0; i < _m_lCDList.Count; i++)
        {
            cdObj = _m_lCDList[i];
            if (cdObj.group == _group)
            {
                // A group with no entry counts as ready; elapsed 300 against cdTime 500 returns
                // false.
                return cdObj.time >= cdObj.cdTime;
            }
        }

        return true;
    }

    // 清除cd
    public void removeCD(long _group)
    {
        // Marks the group's cooldown finished by setting elapsed time to cdTime; groups of 0 or
        // less are ignored, and an absent group gets a new entry already finished.
        if (_group <= 0)
        {
            return;
        }

        SkillCDObj cdObj = null;
        for (int i = 0; i < _m_lCDList.Count; i++)
        {
            cdObj = _m_lCDList[i];
            if (cdObj.group == _group)
            {
                cdObj.time = cdObj.cdTime;
                return;
            }
        }
        cdObj = new SkillCDObj(_group);
        cdObj.time = cdObj.cdTime;
        _m_lCDList.Add(cdObj);
    }

    // 设定cd时间
    public void ResetCD(long _group, long _time)
    {
        // Restarts the group's cooldown from 0 with the new duration _time.
        if (_group <= 0)
        {
            return;
        }

        SkillCDObj cdObj = null;
        for (int i = 0; i < _m_lCDList.Count; i++)
        {
            cdObj = _m_lCDList[i];
            if (cdObj.group == _group)
            {
                cdObj.time = 0;
                cdObj.cdTime = _time;
                return;
            }
        }
        cdObj = new SkillCDObj(_group);
        cdObj.time = 0;
        cdObj.cdTime = _time;
        _m_lCDList.Add(cdObj);
    }

    // 增加cd时间
    public void addCD(long _group, long _cdTime)
    {
        // Adds to the elapsed time, so an entry at 200 plus 300 reaches 500 and is ready sooner.
        if (_group <= 0)
        {
            return;
        }

        SkillCDObj cdObj = null;
        for (int i = 0; i < _m_lCDList.Count; i++)
        {
            cdObj = _m_lCDList[i];
            if (cdObj.group == _group)
            {
                cdObj.time += _cdTime;
                return;
            }
        }
        cdObj = new SkillCDObj(_group);
        cdObj.time += _cdTime;
        _m_lCDList.Add(cdObj);
    }

    // 获取cd显示时间
    public float getCDProgress(long _group)
    {
        SkillCDObj cdObj = null;
        for (int i = 0; i < _m_lCDList.Count; i++)
        {
            cdObj = _m_lCDList[i];
            if (cdObj.group == _group)
            {
                // Fraction of the cooldown elapsed, e.g. 250 / 1000 = 0.25; groups without an
                // entry report 1.
                return ((float)cdObj.time + 0.0f) / ((float)cdObj.cdTime + 0.0f);
            }
        }
        return 1f;
    }
    #endregion
    #region 主动技能
    protected void _checkCanUseSkill()
    {
        // Refreshes the active skills at most once per change.
        if (!_m_bNeedCheckCanUseSkill)
        {
            return;
        }

        _m_bNeedCheckCanUseSkill = false;
        for (int i = 0; i < _m_lCanUseSkillList.Count; i++)
        {
            _m_lCanUseSkillList[i].refreshSkillObj();
        }
    }
    #endregion
    #region cd&skill data
    public void toCDInfoList(List<ZALSALIO_010_002_Iner_ActorCDInfo> _list)
    {
        // Appends to the given list without clearing it.
        for(int i=0;i < _m_lCDList.Count;i ++)
        {
            _list.Add(_m_lCDList[i].toCDInfo());
        }
    }

    public void toSkillInfoList(List<ZALSALIO_010_002_Iner_ActorSkillCDInfo> _list)
    {
        for(int i=0;i < _m_lSkillList.Count;i ++)
        {
            _list.Add(_m_lSkillList[i].toSkillInfo());
        }
    }

    public void fromCDInfoList(List<ZALSALIO_010_002_Iner_ActorCDInfo> _list)
    {
        for(int i = 0;i < _list.Count;i ++)
        {
            // Each saved entry is appended as a new cooldown, without merging with groups already
            // present.
            SkillCDObj cdObj = new SkillCDObj(0);
            cdObj.fromCDInfo(_list[i]);
            _m_lCDList.Add(cdObj);
        }
    }
    public void fromSkillInfoList(List<ZALSALIO_010_002_Iner_ActorSkillCDInfo> _list)
    {
        for(int i= 0;i < _m_lSkillList.Count;i ++)
        {
            ActorSkillObj skillObj = _m_lSkillList[i];
            for(int j = 0;j < _list.Count;j ++)
            {
                ZALSALIO_010_002_Iner_ActorSkillCDInfo info = _list[j];
                // Matches on both id and level; each matched entry is removed from the caller's
                // list, so it fills one skill at most, and unmatched entries stay behind.
                if(info.getSkillId() == skillObj.SkillId && info.getLevel() == skillObj.Level)
                {
                    skillObj.fromSkillInfo(info);
                    _list.RemoveAt(j);
                    break;
                }
            }
        }
    }
    #endregion
}
