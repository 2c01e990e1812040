/*
 * Defines reference-data rows that expose a _refId key, each paired with a ref set class whose
 * static assetPath and objName name a bundle file and an object inside it. Alongside them sit
 * parsers for ':'-separated asset paths and for reward tables. Reward data comes in two forms: one
 * '|'/':'/';' string read through readRewardInfo and WCGRewardItemInfo.readRewardItemInfo, or
 * three parallel columns read by the uniform*Type parsers and joined position by position in
 * WCGRewardInfo.readRewardItemInfo. WCGRaceRefObj also groups the actors of its race into per-type
 * lists, built once at runtime.
 */
using UnityEngine;
using GarvaFen;
using System;
using System.Collections.Generic;

[System.Serializable]
public class WCGCommonAssetPathInfo
{
    public string assetPath;
    public string wndObjName;

    /// <summary>
    /// True only when both the asset path and the object name are non-empty, which is not the case
    /// for a fresh instance whose readIndex found fewer than two parts.
    /// </summary>
    public bool enable
    {
        get
        {
            return !string.IsNullOrEmpty(assetPath) &&
                !string.IsNullOrEmpty(wndObjName);
        }
    }

    /// <summary>
    /// Fills this instance from "path:object"; _columnName is used only in the warning. Because of
    /// RemoveEmptyEntries, "a::b" still yields two parts. With fewer than two parts it logs a
    /// warning and leaves both fields as they were. Parts after the second are ignored.
    /// </summary>
    public void readIndex(string _str,string _columnName="")
    {
        string[] infoStrList = _str.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
        if(infoStrList.Length < 2)
        {
            Debug.LogWarning("没有配置 对象名! columnName: " + _columnName);
            return;
        }
        assetPath =  infoStrList[0];
        // Appends the ".unity3d" suffix when it is missing, so "ui/panel:Main" stores
        // "ui/panel.unity3d" and "Main".
        if(!assetPath.EndsWith(".unity3d"))
            assetPath += ".unity3d";

        wndObjName = infoStrList[1];
    }

    /// <summary>
    /// Same parsing as readIndex, but it returns a new instance, or null when the object name is
    /// missing.
    /// </summary>
    public static WCGCommonAssetPathInfo readFromStr(string _str)
    {
        string[] infoStrList = _str.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
        if (infoStrList.Length < 2)
        {
            Debug.LogWarning("没有配置 对象名!");
            return null;
        }
        WCGCommonAssetPathInfo info = new WCGCommonAssetPathInfo();
        info.assetPath = infoStrList[0];
        if (!info.assetPath.EndsWith(".unity3d"))
            info.assetPath += ".unity3d";

        info.wndObjName = infoStrList[1];

        return info;
    }

    /// <summary>
    /// Splits on '|' and reads each piece with readIndex. Pieces that fail to parse are still added
    /// with enable false, so list positions match the input. Null or empty input gives an empty
    /// list.
    /// </summary>
    public static List<WCGCommonAssetPathInfo> readSpecialNoticeInfoList(string _str)
    {
        List<WCGCommonAssetPathInfo> list = new List<WCGCommonAssetPathInfo>();

        if(_str==null || _str.Length <= 0)
        {
            return list;
        }
        
        string[] infoArray = _str.Split('|');
        for (int i = 0; i < infoArray.Length; ++i)
        {
            WCGCommonAssetPathInfo info = new WCGCommonAssetPathInfo();
            info.readIndex(infoArray[i]);
            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Joins path and object with '/', e.g. "ui/panel.unity3d/Main".
    /// </summary>
    public string makeIndexName()
    {
        return assetPath + "/" + wndObjName;
    }

    /// <summary>
    /// Gives the same "path:object" form that readIndex accepts, with the path keeping any suffix
    /// that was added.
    /// </summary>
    public override string ToString()
    {
        return string.Format("{0}:{1}", assetPath, wndObjName);
    }
}

[System.Serializable]
public class WCGPlayerNameRefObj : _IALBasicRefObj
{
    public long id;
    public string subjectStr;
    public string objectStr;

    /// <summary>
    /// Key the ref set uses to look up this row.
    /// </summary>
    public long _refId
    {
        get { return id; }
    }
}
public class WCGSOPlayerNameRefSet : _TALSOBasicRefSet<WCGPlayerNameRefObj>
{
    public static string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    public static string objName
    {
        get { return "player_name"; }
    }
}
[System.Serializable]
public class WCGRankingRefObj : _IALBasicRefObj
{
    public int ranking;
    public int max_ranking;
    public int reward_id;
    public WCGGSpriteIndex icon;
    /// <summary>
    /// Keyed by ranking rather than by a separate id field.
    /// </summary>
    public long _refId
    {
        get { return ranking; }
    }
}
public class WCGSORankingRefSet : _TALSOBasicRefSet<WCGRankingRefObj>
{
    public static string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    public static string objName
    {
        get { return "ranking"; }
    }
}


public class WCGSOActorRefSet : _TALSOBasicRefSet<WCGActorRefObj>
{
    public static string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    public static string objName
    {
        get { return "actor"; }
    }
}

[System.Serializable]
public class WCGRaceRefObj : _IALBasicRefObj
{
    public long raceId;
    public string race_name;
    public WCGGSpriteIndex race_icon;
    public long race_city_id;
    //废弃
    public long race_broken_mine_id;
    public long race_mine_id;
    public long race_default_house_id;
    public List<long> race_unit_list;
    public List<long> race_actor_list;
    public List<long> race_def_tower_list;
    public WCGModelIndex ground_model;
    //等级标志
    public List<WCGGSpriteIndex> actor_lv_badge_list;
    public bool can_be_random_select;
    //战斗心情
    public List<WCGFaceInBattleRefObj> face_list;
    public WCGGTextureIndex tex_cardinfo_bg;

    public List<long> team_skill_list;

    public List<long> reward_card_show_list;



    // 运行时 添加的资源策划表是 char.csv
    [NonSerialized]
    List<List<WCGActorRefObj>> _m_lRaceTypeActorList;
    /// <summary>
    /// Set by the first initRaceTypeActorList call even when that call's actor list is null, so
    /// later calls never rebuild the per-type lists.
    /// </summary>
    [NonSerialized]
    bool _m_bIsInited;

    public long _refId { get { return raceId; } }

    public WCGFaceInBattleRefObj getRaceFace(long _faceId)
    {
        if (this.face_list == null) return null;

        for (int i = 0; i < face_list.Count; ++i)
        {
            if (face_list[i].face_id == _faceId)
                return face_list[i];
        }

        return null;
    }

    /// <summary>
    /// Builds one list per EWCGActorType value, indexed by the enum's integer value, and fills it
    /// with the actors of this race that have is_battle set. It runs only once per instance, and
    /// getActorList must not be called before it.
    /// </summary>
    public void initRaceTypeActorList(List<WCGActorRefObj> _allActorList)
    {
        if (_m_bIsInited) return;
        _m_bIsInited = true;

        // init
        _m_lRaceTypeActorList = new List<List<WCGActorRefObj>>();

        // The number of lists comes from the enum's member count, so indexing by (int)type relies
        // on the enum values running from 0 to count-1.
        int allTypeCount = ALCommon.getEnumCount(typeof(EWCGActorType));
        for (int i=0; i<allTypeCount; ++i )
        {
            _m_lRaceTypeActorList.Add(new List<WCGActorRefObj>());
        }

        // add

        if (_allActorList == null) return;

        WCGActorRefObj tempActor = null;
        for(int i=0;i<_allActorList.Count;++i)
        {
            tempActor = _allActorList[i];
            // Null entries, actors of other races and non-battle actors are left out.
            if (tempActor == null || tempActor.raceId != raceId || !tempActor.is_battle)
                continue;

            getActorList(_allActorList[i].actor_type).Add(tempActor);
        }
    }

    /// <summary>
    /// Returns the stored list itself, so a caller that modifies it changes the cached grouping.
    /// </summary>
    public List<WCGActorRefObj> getActorList(EWCGActorType _type)
    {
        return _m_lRaceTypeActorList[(int)_type];
    }

}

public class WCGSORaceRefSet : _TALSOBasicRefSet<WCGRaceRefObj>
{
    public static string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    public static string objName
    {
        get { return "race"; }
    }
}


[System.Serializable]
public class WCGTeamSkillRefObj : _IALBasicRefObj
{
    public long id;
    public WCGGSpriteIndex skill_icon;
    public int radius;
    public bool default_use;

    public List<WCGTeamTriggerObj> trigger_list;//释放条件

    public int init_cd;
    public List<int> cd_list;
    public int min_cd_ms;//最小cd时间
    public List<WCGActorCost> reset_cost;  //大地图上释放（重置cd）消耗资源

    public string name;    //技能名字
    public string desc;    //技能描述
    public List<string> desc_args; //描述参数，为队伍属性，以供填充描述
    public int use_num;
    /// <summary>
    /// 该技能是否可被类似技能替换
    /// </summary>
    public bool is_can_be_replece;
    public EWCGTeamSkillClass skill_class; //技能种类（扩张，侦察，英雄）
    public EWCGTeamSkillEffectType skill_effect_type; //子技能作用类型
    /// <summary>
    /// 径向放大最大半径
    /// </summary>
    public long max_radius;
    /// <summary>
    /// 技能装备后显示图标
    /// </summary>
    public WCGGSpriteIndex skill_show_icon;

    public float horizontal_off_set;

    public float vertical_off_set;

    public WCGBothConditionGroupObj target_select_contition;


    //展示 可点击地表对话框
    public bool show_target_select;

    //展示 派遣区域
    public bool show_dispatch_area;

    //是否展示使用图标
    public bool is_show_use_skill_icon;

    //副官技能标记
    public EWCGTeamSkillSignType sign_type;
    public long _refId
    {
        get { return id; }
    }
}
public class WCGSOTeamSkillRefSet : _TALSOBasicRefSet<WCGTeamSkillRefObj>
{
    public static string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    public static string objName
    {
        get { return "team_skill"; }
    }
}

[Serializable]
public class WCGＭatchingRewardRefObj : _IALBasicRefObj
{
    public long id;
    /// <summary>
    /// 玩家匹配字典{搜索时间，权重}
    /// </summary>
    public List<WCGMatchingRewardWeight> second_to_reward_weight_list;

    public  long mail_id;

    public long _refId
    {
        get { return id; }
    }
}

/// <summary>
/// 随机搜索时间权重字典
/// </summary>
public class WCGMatchingRewardWeight
{
    /// <summary>
    /// 搜索时间
    /// </summary>
    public int second;
    /// <summary>
    /// 权重
    /// </summary>
    public int weight;

}

public class WCGSOMatchingRewardRefSet : _TALSOBasicRefSet<WCGＭatchingRewardRefObj>
{
    public static string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    public static string objName
    {
        get { return "matching_reward"; }
    }

}
/// <summary>
/// 奖励统一处理
/// </summary>
public class uniformIDType
{
    public EWCGRewardDropType reward_drop_type;
    public List<long> uniform_id_list = new List<long>();

    /// <summary>
    /// Parses "name:n1:n2;..." entries. The first field is an EWCGRewardDropType name matched
    /// case-insensitively; the rest are numbers, with empty fields skipped, so "name:10::11" gives
    /// [10, 11]. Null or empty input gives an empty list, and bad names or numbers throw.
    /// </summary>
    public static List<uniformIDType> readRewradUniformIDType(string _str)
    {
        List<uniformIDType> u_idList = new List<uniformIDType>();

        if (_str == null || string.IsNullOrEmpty(_str))
            return u_idList;

        string[] tempStrList = _str.Split(new char[] { ';' });
        foreach (string tempStr in tempStrList)
        {
            string[] tempInfoList = tempStr.Split(new char[] { ':' });
            if (tempInfoList.Length < 1)
            {
                Debug.LogError("reward info read error, info :"+_str);
                return null;
            }
            uniformIDType ID_Type = new uniformIDType();
            ID_Type.reward_drop_type = (EWCGRewardDropType)Enum.Parse(typeof(EWCGRewardDropType),tempInfoList[0],true);
            for (int a = 1; a < tempInfoList.Length; ++a)
            {
                if (tempInfoList[a] == string.Empty)
                    continue;
                ID_Type.uniform_id_list.Add(long.Parse(tempInfoList[a]));
            }
            u_idList.Add(ID_Type);
        }
        return u_idList;
    }
}
/// <summary>
/// 奖励统一处理数量
/// </summary>
public class uniformNumType
{
    public EWCGRewardDropType reward_drop_type;
    public List<long> uniform_num_list = new List<long>();


    /// <summary>
    /// Same format and rules as readRewradUniformIDType, filling uniform_num_list.
    /// WCGRewardInfo.readRewardItemInfo pairs these values with ids by position and stores them as
    /// uniform_count.
    /// </summary>
    public static List<uniformNumType> readRewradUniformNumType(string _str)
    {
        List<uniformNumType> u_idList = new List<uniformNumType>();

        if (_str == null || string.IsNullOrEmpty(_str))
            return u_idList;

        string[] tempStrList = _str.Split(new char[] { ';' });
        foreach (string tempStr in tempStrList)
        {
            string[] tempInfoList = tempStr.Split(new char[] { ':' });
            if (tempInfoList.Length < 1)
            {
                Debug.LogError("reward info read error, info :" + _str);
                return null;
            }
            uniformNumType ID_Type = new uniformNumType();
            ID_Type.reward_drop_type = (EWCGRewardDropType)Enum.Parse(typeof(EWCGRewardDropType), tempInfoList[0], true);
            for (int a = 1; a < tempInfoList.Length; ++a)
            {
                if (tempInfoList[a] == string.Empty)
                    continue;
                ID_Type.uniform_num_list.Add(long.Parse(tempInfoList[a]));
            }
            u_idList.Add(ID_Type);
        }
        return u_idList;
    }
}
/// <summary>
/// 奖励统一处理概率
/// </summary>
public class uniformParameterType
{
    public EWCGRewardDropType reward_drop_type;
    public List<long> uniform_parameter_list = new List<long>();

    /// <summary>
    /// Same format again, filling uniform_parameter_list, which WCGRewardInfo.readRewardItemInfo
    /// stores as drop_per.
    /// </summary>
    public static List<uniformParameterType> readRewradUniformParameterType(string _str)
    {
        List<uniformParameterType> u_idList = new List<uniformParameterType>();

        if (_str == null || string.IsNullOrEmpty(_str))
            return u_idList;

        string[] tempStrList = _str.Split(new char[] { ';' });
        foreach (string tempStr in tempStrList)
        {
            string[] tempInfoList = tempStr.Split(new char[] { ':' });
            if (tempInfoList.Length < 1)
            {
                Debug.LogError("reward info read error, info :" + _str);
                return null;
            }
            uniformParameterType ID_Type = new uniformParameterType();
            ID_Type.reward_drop_type = (EWCGRewardDropType)Enum.Parse(typeof(EWCGRewardDropType), tempInfoList[0], true);
            for (int a = 1; a < tempInfoList.Length; ++a)
            {
                if (tempInfoList[a] == string.Empty)
                    continue;
                ID_Type.uniform_parameter_list.Add(long.Parse(tempInfoList[a]));
            }
            u_idList.Add(ID_Type);
        }
        return u_idList;
    }
}

[System.Serializable]
public class WCGRewardInfo
{
    public EWCGRewardDropType reward_drop_type;
    public List<WCGRewardItemInfo> reward_info_list;

    /// <summary>
    /// Joins the three parallel lists: entry i of each must exist, share one drop type and hold
    /// lists of equal length. Any mismatch logs _id and returns null for the whole reward, not a
    /// partial list. For example, one drop type with ids [10, 11], values [1, 2] and values [500,
    /// 600] gives one WCGRewardInfo with items (10, 1, 500) and (11, 2, 600).
    /// </summary>
    public static List<WCGRewardInfo> readRewardItemInfo(long _id,List<uniformIDType> _uniform_id, List<uniformNumType> _num, List<uniformParameterType> _parameter)
    {
        List<WCGRewardInfo> rewardInfoList = new List<WCGRewardInfo>();
        if (_uniform_id == null || _num == null || _parameter == null || _uniform_id.Count != _num.Count || _uniform_id.Count != _parameter.Count)
        {
            Debug.LogError("reward info read Error ,reward id is :"+_id);
            return null;
        }
        uniformIDType 掉落概率;
        uniformNumType 物品掉落数量;
        uniformParameterType 掉落物品ID;
        for (int i = 0; i < _uniform_id.Count; ++i)
        {
            掉落概率 = _uniform_id[i];
            物品掉落数量 = _num[i];
            掉落物品ID = _parameter[i];
            if (掉落概率 == null || 物品掉落数量 == null || 掉落物品ID == null || 掉落概率.reward_drop_type != 物品掉落数量.reward_drop_type || 掉落概率.reward_drop_type != 掉落物品ID.reward_drop_type ||
                掉落概率.uniform_id_list == null || 物品掉落数量.uniform_num_list == null || 掉落物品ID.uniform_parameter_list == null || 
                掉落概率.uniform_id_list.Count != 物品掉落数量.uniform_num_list.Count || 掉落概率.uniform_id_list.Count != 掉落物品ID.uniform_parameter_list.Count)
            {
                Debug.LogError("reward info read Error ,reward id is :" + _id);
                return null;
            }

            WCGRewardInfo rewardInfo = new WCGRewardInfo();
            rewardInfo.reward_drop_type = 掉落概率.reward_drop_type;
            List<WCGRewardItemInfo> rewardItemInfoList = new List<WCGRewardItemInfo>();
            for (int a = 0; a < 掉落概率.uniform_id_list.Count; ++a)
            {
                WCGRewardItemInfo rewardItemInfo = new WCGRewardItemInfo();
                rewardItemInfo.uniform_id = 掉落概率.uniform_id_list[a];
                rewardItemInfo.uniform_count = 物品掉落数量.uniform_num_list[a];
                rewardItemInfo.drop_per = 掉落物品ID.uniform_parameter_list[a];
                rewardItemInfoList.Add(rewardItemInfo);
            }
            rewardInfo.reward_info_list = rewardItemInfoList;
            rewardInfoList.Add(rewardInfo);
            rewardItemInfoList = new List<WCGRewardItemInfo>();
        }

        return rewardInfoList;
    }

     /// <summary>
     /// Reads the single-string form. '|' separates drop-type groups, and each group is
     /// "typeName:items", where items is handed to WCGRewardItemInfo.readRewardItemInfo.
     /// </summary>
     public static List<WCGRewardInfo> readRewardInfo(string _str)
     {
         List<WCGRewardInfo> rewardInfoList = new List<WCGRewardInfo>();

         string[] tempStrList = _str.Split(new char[]{'|'});
         foreach(string tempStr in tempStrList)
         {
             // The split stops at the first ':', which keeps the item list intact.
             // "name:5:1:10000;6:2:5000" gives the type name and "5:1:10000;6:2:5000", which
             // becomes items (5, 1, 10000) and (6, 2, 5000).
             string[] tempInfoList = tempStr.Split(new char[] { ':' },2);
             if (tempInfoList.Length < 1)
             {
                 Debug.LogError("reward info read error, info :" + _str);
                 return null;
             }
             WCGRewardInfo rewardInfo = new WCGRewardInfo();
             rewardInfo.reward_drop_type = (EWCGRewardDropType)Enum.Parse(typeof(EWCGRewardDropType), tempInfoList[0], true);
             rewardInfo.reward_info_list = WCGRewardItemInfo.readRewardItemInfo(tempInfoList[1]);
             rewardInfoList.Add(rewardInfo);
         }

         return rewardInfoList;
     }
}

[System.Serializable]
public class WCGRewardItemInfo
{
    public long uniform_id;
    public long uniform_count;
    public long drop_per;//这里默认是万分值

    /// <summary>
    /// Parses "uniform_id:uniform_count:drop_per" entries separated by ';'. Entries with fewer than
    /// three fields, or with a non-numeric field, are logged and skipped; fields after the third
    /// are ignored.
    /// </summary>
    public static List<WCGRewardItemInfo> readRewardItemInfo(string _str)
    {
        List<WCGRewardItemInfo> rewardItemInfoList = new List<WCGRewardItemInfo>();
        string[] tempStrList = _str.Split(new char[] { ';' });
        for (int i = 0; i < tempStrList.Length; ++i)
        {
            string[] tempInfoList = tempStrList[i].Split(new char[] { ':' });
            if (tempInfoList.Length < 3)
            {
                Debug.LogError("RewardItemInfo init Error,check Data with RewardFrom!");
                continue;
            }

            try
            {
                WCGRewardItemInfo rewardItemInfo = new WCGRewardItemInfo();
                rewardItemInfo.uniform_id = long.Parse(tempInfoList[0]);
                rewardItemInfo.uniform_count= long.Parse(tempInfoList[1]);
                rewardItemInfo.drop_per = long.Parse(tempInfoList[2]);
                rewardItemInfoList.Add(rewardItemInfo);
            }
            catch (Exception)
            {
                Debug.LogError("AI refObj init error, check AiFrom");
            }
        }
        return rewardItemInfoList;
    }
}

[System.Serializable]
public class WCGRewardRefObj : _IALBasicRefObj
{
    public long id;
    //ui上文字显示的是根据reward.可以在里面根据不同的dropType重写排版，图标和字体
    public List<WCGRewardInfo> reward_info_list;
    public List<long> reward_show;
    public List<string> reward_show_num; 


    public long _refId
    {
        get { return id; }
    }
}

public class WCGSORewardRefSet : _TALSOBasicRefSet<WCGRewardRefObj>
{
    public static string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    public static string objName
    {
        get { return "reward"; }
    }
}


//登陆平台参数，如果此参数出错了，整个项目会处于无法进入的状态。
[Serializable]
public class WCGAppLoginPlatformRefObj : GarvaFen._IALBasicRefObj
{
    public EWCGAppLoginPlatformType type;

    public WCGPSpriteIndex icon;

    public string name;

    public string adfrom;

    public string sign_address;

    public bool isUseGameTokenAutoLogin;

    /// <summary>
    /// The enum value is cast to int and widened to long, so each login platform type keys one row.
    /// </summary>
    public long _refId
    {
        get { return (int)type; }
    }
}

public class WCGSOAppLoginPlatformRefSet : GarvaFen._TALSOBasicRefSet<WCGAppLoginPlatformRefObj>
{
    public static string assetPath
    {
        // Unlike the other sets here, this one reads from the plat_refdata bundle instead of
        // game_refdata.
        get { return "refdata/plat_refdata.unity3d"; }
    }

    public static string objName
    {
        get { return "app_login_platform"; }
    }
}
