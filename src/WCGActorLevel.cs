/*
 * Turns delimited configuration strings into lists of small serializable records, and defines the
 * per-level unit record that holds them. Most readers split on ';' into entries and on ':' into
 * fields, read fields by position and skip entries with too few fields. They differ in what
 * happens to a bad number (it throws, is logged or is dropped silently) and in what an empty input
 * returns. WCGActorLevel gathers these lists together with operations, ranks and hero skills, and
 * adds lookups and derived population values over them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 条目资料解析
/// </summary>
[System.Serializable]
public class WCGCityActorSkill : WCGActorSkill
{
    /// <summary>
    /// Position of the entry in the ';'-split input, counted over every segment including skipped
    /// ones, so "101:1;;202:3" gives idx 0 and 2.
    /// </summary>
    public int idx;

    /// <summary>
    /// Parses "skillId:level" entries separated by ';', ignoring fields after the second. Null or
    /// empty input gives an empty list. There is no try block, so a non-numeric id or level throws
    /// out of the method instead of dropping the entry.
    /// </summary>
    public static List<WCGCityActorSkill> readCityActorSkillList(string _str)
    {
        List<WCGCityActorSkill> infoList = new List<WCGCityActorSkill>();

        if (string.IsNullOrEmpty(_str)) return infoList;

        string[] tempStrList = _str.Split(new char[] { ';' });
        for (int i = 0; i < tempStrList.Length; ++i)
        {
            string[] infoStrList = tempStrList[i].Split(new char[] { ':' });
            // Segments with fewer than two fields, such as the empty one after a trailing ';', are
            // skipped silently but still advance i and therefore idx.
            if(infoStrList.Length < 2) continue;

            WCGCityActorSkill info = new WCGCityActorSkill();
            info.skillId = long.Parse(infoStrList[0]);
            info.level = int.Parse(infoStrList[1]);
            info.idx = i;

            infoList.Add(info);
        }
        return infoList;
    }
}

[System.Serializable]
public class WCGActorSkill
{
    public long skillId;
    public int level;

    /// <summary>
    /// Same "skillId:level;..." format as readCityActorSkillList but with no idx. A short entry is
    /// logged together with the whole input string before being skipped, and parse failures throw.
    /// </summary>
    public static List<WCGActorSkill> readSkillInfoList(string _str)
    {
        List<WCGActorSkill> infoList = new List<WCGActorSkill>();

        if (string.IsNullOrEmpty(_str)) return infoList;

        string[] tempStrList = _str.Split(new char[] { ';' });
        for (int i = 0; i < tempStrList.Length; ++i)
        {
            string[] infoStrList = tempStrList[i].Split(new char[] { ':' });

            if (infoStrList.Length < 2)
            {
                Debug.LogError("read excel " + typeof(WCGActorSkill) + " info err! : " + _str);
                continue;
            }

            WCGActorSkill info = new WCGActorSkill();
            info.skillId = long.Parse(infoStrList[0]);
            info.level = int.Parse(infoStrList[1]);

            infoList.Add(info);
        }

        return infoList;
    }
}

//可以直接在city 内加热潮 的兵种资料
[System.Serializable]
public class WCGLinkActor
{
    public long Id;
    public int level;
    public long skinID;

    /// <summary>
    /// Parses "Id:level" or "Id:level:skinID" entries separated by ';'. Null or empty input gives
    /// an empty list.
    /// </summary>
    public static List<WCGLinkActor> readLinkList(string _str)
    {
        List<WCGLinkActor> infoList = new List<WCGLinkActor>();

        if (string.IsNullOrEmpty(_str)) return infoList;

        string[] tempStrList = _str.Split(new char[] { ';' });
        for (int i = 0; i < tempStrList.Length; ++i)
        {
            string[] infoStrList = tempStrList[i].Split(new char[] { ':' });
            if (infoStrList.Length < 2)
                continue;
            // An entry whose fields fail to parse is dropped silently and reading continues with
            // the next entry.
            try
            {
                WCGLinkActor info = new WCGLinkActor();
                info.Id = long.Parse(infoStrList[0]);
                info.level = int.Parse(infoStrList[1]);
                // skinID is optional: "7:2" yields skinID 0, while "7:2:30" yields 30.
                info.skinID = (infoStrList.Length > 2) ? long.Parse(infoStrList[2]) : 0;
                infoList.Add(info);
            }
            catch { 
            }     
        }
        return infoList;
    }
}
/// <summary>
/// 单位建造花费
/// </summary>
[System.Serializable]
public class WCGActorCost
{
    public EWCGResouceType cost_resource_type;
    public int produce_cost;

    /// <summary>
    /// Starts as GOLD with zero cost, the state an entry has before parsing fills it in.
    /// </summary>
    public WCGActorCost()
    {
        cost_resource_type = EWCGResouceType.GOLD;
        produce_cost = 0;
    }

    /// <summary>
    /// Copies both fields from _cost, which must not be null.
    /// </summary>
    public WCGActorCost(WCGActorCost _cost)
    {
        cost_resource_type = _cost.cost_resource_type;
        produce_cost = _cost.produce_cost;
    }

    /// <summary>
    /// Parses "resourceName:amount" entries separated by ';', matching the name to EWCGResouceType
    /// case-insensitively through Enum.Parse. An empty string splits into one empty segment that is
    /// skipped, giving an empty list. An unknown name or a bad amount drops only that entry.
    /// </summary>
    public static List<WCGActorCost> readCostList(string _str)
    {
        List<WCGActorCost> actorCostList = new List<WCGActorCost>();

        string[] tempStrList = _str.Split(new char[] { ';' });
        for (int i = 0; i < tempStrList.Length; ++i)
        {
            string[] infoStrList = tempStrList[i].Split(new char[] { ':' });
            if (infoStrList.Length < 2)
                continue;
            try
            {
                WCGActorCost info = new WCGActorCost();
                info.cost_resource_type = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), infoStrList[0], true);
                info.produce_cost = int.Parse(infoStrList[1]);
                actorCostList.Add(info);
            }
            catch
            { 
            }
        }

        return actorCostList;
    }
}

/// <summary>
/// 英雄复活时间
/// </summary>
[System.Serializable]
public class WCGHeroReliveInfo
{
    public int actor_v_idx;
    public int v;
    public int hero_relive_time;
    public List<WCGActorCost> hero_relive_cost;
    
    /// <summary>
    /// Parses '|'-separated records of the form "actor_v_idx:v:hero_relive_time:costList". An empty
    /// string returns null rather than an empty list.
    /// </summary>
    public static List<WCGHeroReliveInfo> readHeroReliveInfoList(string _str)
    {
        if (_str.Equals(string.Empty))
            return null;

        List<WCGHeroReliveInfo> hero_relive_time_list = new List<WCGHeroReliveInfo>();

        string[] sublist1 = _str.Split(new char[] { '|' });
        for (int i = 0; i < sublist1.Length; ++i)
        {
            // The split is capped at four parts so the cost list keeps its own ':' and ';'
            // separators. For example, "0:3:30:GOLD:100;GOLD:50" gives idx 0, v 3, time 30 and
            // cost text "GOLD:100;GOLD:50", which WCGActorCost.readCostList then parses.
            string[] sublist2 = sublist1[i].Split(new char[] { ':' }, 4);
            if (sublist2.Length < 4)
            {
                Debug.LogError("英雄复活时间需要配置  buff_id:buff层数:复活时长");
                continue;
            }
            // A record whose first three fields are not integers is dropped silently; bad entries
            // inside the cost list are handled by readCostList itself.
            try
            {
                WCGHeroReliveInfo info = new WCGHeroReliveInfo();
                info.actor_v_idx = int.Parse(sublist2[0]);
                info.v = int.Parse(sublist2[1]);
                info.hero_relive_time = int.Parse(sublist2[2]);
                info.hero_relive_cost = WCGActorCost.readCostList(sublist2[3]);
                hero_relive_time_list.Add(info);
            }
            catch
            {
            }
        }

        return hero_relive_time_list;
    }
}
/// <summary>
/// 兵死亡
/// </summary>
[System.Serializable]
public class WCGCampRes
{
    public EWCGCampResouceType cost_resource_type;
    public int count;

    /// <summary>
    /// Same "name:count;..." pattern as WCGActorCost.readCostList, but names are parsed into
    /// EWCGCampResouceType. Bad entries are dropped, and an empty string gives an empty list.
    /// </summary>
    public static List<WCGCampRes> readCampResList(string _str)
    {
        List<WCGCampRes> actorCostList = new List<WCGCampRes>();
        string[] tempStrList = _str.Split(new char[] { ';' });
        for (int i = 0; i < tempStrList.Length; ++i)
        {
            string[] infoStrList = tempStrList[i].Split(new char[] { ':' });
            if (infoStrList.Length < 2)
                continue;
            try
            {
                WCGCampRes info = new WCGCampRes();
                info.cost_resource_type = (EWCGCampResouceType)Enum.Parse(typeof(EWCGCampResouceType), infoStrList[0], true);
                info.count = int.Parse(infoStrList[1]);
                actorCostList.Add(info);
            }
            catch
            {
            }
        }

        return actorCostList;
    }
}




/// <summary>
/// 兵种的一些操作
/// </summary>
[System.Serializable]
public class WCGActorOperation
{
    public int operationId;
    public WCGGSpriteIndex icon;

    public List<WCGSingleConditionGroupObj> actor_condition_list;
    public List<string> actor_condition_des_list;
    public WCGSingleConditionGroupObj actor_condition_list_show;
    public WCGTeamConditionGroupObj share_team_show_condition;
    public List<WCGActorCost> cost_condition_list;
    public WCGSingleConditionGroupObj actor_conditon_done_list;

    /// <summary>
    /// 选择按钮是否显示 冷却时间
    /// </summary>
    public bool choose_dis_isshow;
    /// <summary>
    /// 选择按钮是否显示 剩余数量和花费
    /// </summary>
    public bool cost_dis_isshow;

    public int delay_time;
    public EWCGOperationBattleTagType op_battle_tag_type;

    public bool can_cancel;
    public List<WCGActorCost> cancel_return_list;

    public List<WCGAITriggerObj> delay_trigger_list;
    public List<WCGAITriggerObj> click_trigger_list;
    public List<WCGAITriggerObj> cancel_trigger_list;

    public bool build_end_notiece;

    public string operation_introduce;
    public bool recommond_or_not;

    public string operation_desc;
    public List<string> desc_args;

    public bool science_or_not;

    public EWCGOperationType operation_type;
    public string operation_type_desc;

    public long local_op_sfx;

    public int operation_priority;
    public string unmet_tip;
    public bool name_is_show;
    public bool should_be_statistics;

    //操作完成音频（如果是技能，施法成功后会播放）
    public long done_play_audio_id;
}


/// <summary>
/// 军衔
/// </summary>
[System.Serializable]
public class WCGMilitaryRank
{
    public long id;
    public int level;
    public int military_lvl;
    public bool is_show;

    public WCGGSpriteIndex icon;//icon
    public WCGPropertyModifier property_list;//兵种属性加成
    public List<WCGActorSkill> skill_info_list;
}

/// <summary>
/// 英雄唯一的技能
/// </summary>
[System.Serializable]
public class WCGHeroSkill
{
    public long actor_id;
    public int actor_lvl;
    public long skill_id;//技能id

    public string tar_info;


    /// <summary>
    /// 影响目标的条件
    /// </summary>
    public WCGSingleConditionGroupObj condition_list;

    /// <summary>
    /// 控制UI显示是否可用,冷却读条结束后检查
    /// </summary>
    public WCGSingleConditionGroupObj condition_show_list;

    /// <summary>
    /// 释放后，第一刻需要执行的效果
    /// </summary>
    public List<long> init_effect;

    public int cast_range;//这个技能的影响范围
    public int cast_min_range;//这个技能的影响范围

    public EWCGEffectRangeType range_type;

    public int width;
    public int height;
    public float angle;

    public EWCGSkillTrackingMethod tracking_method;

    public float horizontal_off_set;
    public float vertical_off_set;
}

[System.Serializable]
public class WCGActorLevel
{
    public long id;
    public int min_level;//修正后
    public WCGPropertyModifier addition_property;
    public WCGTeamPropertyModifier team_property;
    
    public int produce_time;
    public int recycle_time;
    public int sp_recycle_time;
    public int recycle_min_time;

    public int produce_limit;
    public int unit_count_per_pro;
    /// <summary>
    /// 生产兵种需要的建筑
    /// </summary>
    public long condition_actor;
    public long premise_building;

    /// <summary>
    /// 击杀自己获得资源
    /// </summary>
    public List<WCGActorCost> death_award_enemy;
    public List<WCGActorCost> death_award_self;

    public long evolve_actor;

    public List<WCGActorCost> produce_cost;

    public List<WCGCampRes> death_award_enemy_camp;
    public List<WCGCampRes> death_award_self_camp;

    public int cost_population;

    public int aiId;
    public int defence_ai_id;

    public long attackSkillId;
    public List<long> ex_att_id; //这个兵的额外普通攻击方式  和attackSkillId属于互斥关系 由战前buff控制
    public long activeSkillId;

    public long deathSkillId;
    public long birth_skill_id;
    public long deploy_skill_id;
    public long recycle_skill_id;//撤回技能 只在蹬车使用
    public List<long> skillIdList;

    /// <summary>
    /// 加成了军衔之后的技能
    /// </summary>
    public List<WCGActorSkill> skill_info_list;

    public List<WCGActorOperation> operation_list;
    //的城内使用的出兵技能
    public List<WCGCityActorSkill> main_city_skill_list_show;

    public EWCGModelType model_type;
    public WCGModelIndex model;
    public WCGModelIndex low_model;
    public bool has_low_res;
    public int model_scale;

    public List<long> link_audio_list;
    public List<long> link_effect_list;
    public List<WCGLinkActor> linked_actor_list;

    public List<WCGHeroReliveInfo> hero_relive_time;
    public int hero_unlock_time;
    public List<WCGActorCost> hero_unlock_cost;

    public List<WCGMilitaryRank> militaryRankList;

    public List<WCGHeroSkill> heroSkillList;

    public List<WCGActorSkill> special_skill;

    /// <summary>
    /// 生产兵种占用人口数
    /// </summary>
    public int produceCostPopulation
    {
        // Population used by one production run: cost_population times the units per run, with 0
        // or 1 units treated as a single unit. For example, cost 2 with 3 units gives 6.
        get { return unit_count_per_pro <= 1 ? cost_population : cost_population * unit_count_per_pro; }
    }

    /// <summary>
    /// Cache for produceCostPopulationTxt; null means the text has not been built yet.
    /// </summary>
    private string _m_sCostPopulationTxt = null;
    /// <summary>
    /// 生产兵种占用人口数量显示文本
    /// </summary>
    public string produceCostPopulationTxt
    {
        get
        {
            // The text is built once on first read, so later changes to cost_population or
            // unit_count_per_pro do not show up in it.
            if(_m_sCostPopulationTxt != null) return _m_sCostPopulationTxt;
            // Cost 2 with 3 units per run gives "2x3"; with one unit it is just "2".
            _m_sCostPopulationTxt = unit_count_per_pro <= 1 ? cost_population.ToString() : cost_population + "x" + unit_count_per_pro;
            return _m_sCostPopulationTxt;
        }
    }


    /// <summary>
    /// Linear search that returns the first operation whose operationId matches. It returns null
    /// when operation_list is null or nothing matches.
    /// </summary>
    public WCGActorOperation GetOperation(int _operationId)
    {
        if(operation_list==null)return null;
        WCGActorOperation action =null;
        for(int i=0;i<operation_list.Count;i++ ){
            action = operation_list[i];
            if(action.operationId == _operationId){
                return action;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the value of the first addition_property entry with the given type, or 0 if there is
    /// none. addition_property and its list must be set before calling.
    /// </summary>
    public float getPropertyValue(EWCGPropertyType _propertyType)
    {
        for (int i = 0; i < addition_property.propertyObjList.Count; ++i)
        {
            WCGPropertyInfoObj info = addition_property.propertyObjList[i];
            if (info.type == _propertyType)
                return info.value;
        }

        return 0;
    }

    /// <summary>
    /// Matches on military_lvl, not on the level field. Returns the first match, or null when the
    /// list is missing or nothing matches.
    /// </summary>
    public WCGMilitaryRank getMilitaryRank(int _lv)
    {
        if (militaryRankList == null)
            return null;

        WCGMilitaryRank militaryRank = null;
        for (int i = 0; i < militaryRankList.Count; ++i)
        {
            militaryRank = militaryRankList[i];
            if (militaryRank.military_lvl == _lv)
                return militaryRank;
        }

        return null;
    }

    /// <summary>
    /// Builds a summary, in list order, of the bonus each rank gives for _propertyType. Each rank
    /// gets a fresh WCGPropertyContainer, so its value is not added onto earlier ranks. Only
    /// positive values are written: ranks giving 5 and 10 produce "(+5/+10)", and no positive value
    /// gives an empty string. militaryRankList must not be null.
    /// </summary>
    public string getMilitaryRankDetail(EWCGPropertyType _propertyType)
    {
        string result = string.Empty;
        WCGMilitaryRank perMilitaryRank;
        WCGPropertyContainer perContainer;

        for (int i = 0; i < militaryRankList.Count; ++i)
        {
            perMilitaryRank = militaryRankList[i];
            if (null == perMilitaryRank) continue;

            perContainer = new WCGPropertyContainer();
            perContainer.addModifier(perMilitaryRank.property_list);

            float v = perContainer.getValue(_propertyType);
            if (v > 0)
                result += (i > 0) ? "/+" + v : "+" + v;
        }

        if (result.Length > 0)
            result = string.Format("({0})", result);

        return result;
    }

    /// <summary>
    /// Returns low_model only when the caller asks for it and has_low_res is set; otherwise it
    /// returns the normal model.
    /// </summary>
    public WCGModelIndex getModelIdx(bool _usingLow)
    {
        if (_usingLow && has_low_res)
            return low_model;

        return model;
    }

    /// <summary>
    /// True when _skillId is attackSkillId or any entry of ex_att_id, so either kind of basic
    /// attack counts as the default attack.
    /// </summary>
    public bool isDefaultAtt(long _skillId)
    {
        if (attackSkillId == _skillId)
            return true;

        if (ex_att_id != null && ex_att_id.Count > 0)
        {
            for (int i = 0; i < ex_att_id.Count; i++)
            {
                if (ex_att_id[i] == _skillId)
                    return true;
            }
        }
        return false;
    }
}
