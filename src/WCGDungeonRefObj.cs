/*
 * Dungeon battle configuration record covering map, team presets, audio, fog, mob spawns, camps,
 * map groups, loading tips and tutorial windows. The static readers parse text columns into actor
 * and tutorial lists. At runtime, the lookup methods search the mob, mob-instance and group lists
 * by id; each returns the first match, or null when none matches.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;


[Serializable]
public class WCGDungeonRefObj : GarvaFen._IALBasicRefObj
{
    // 先列表区
    public long id;                                    // ID
    public long mapId;                                 // 地图ID
    public long select_race;                           // 职业注入		long
    public EWCGBattleTeamSaveType team_save_type;
    public bool check;
    public float time_scale;                           // 战斗开始时间缩放系数
    public List<WCGSimpleActorInfo> select_actor;     // 具体英雄选择		list<ActorID:level;ActorID:level>
    public List<WCGSimpleActorInfo> select_hero;      // 具体英雄选择		list<ActorID:level;ActorID:level>

    public bool can_use_house;                         // 战斗开始时是否可以使用建筑或快捷施工 不可以为true

    public bool can_use_bow;                        // 战斗开始时是否可以使用弓箭
    public long battle_music;                             // 战场背景音乐
    public int audio_to_screen_center_dis_for_stop; // 音乐转屏幕碰撞停止的距离    
    public List<long> race_sk_list;
    public int add_race_sk_num;
    public List<WCGSimpleActorInfo> cpt_lvl_extra_carry_list;
    public WCGGTextureIndex icon;
    public long hide_wnd_type_list;                    // 战斗中需要隐藏的窗口列表
    public int ai_fight_actor_count;                   // AI 随机队伍英雄数数量
    public int ai_fight_hero_count;                    // AI 随机队伍侠客数量
    public bool is_fog_disable;                        // 是否不开启迷雾效果
    public bool is_force_no_deep_fog;                  // 是否开启迷雾流畅模式

    public bool close_bgm;                             // 是否关闭BGM，方便音效测试

    //	后列表区
    public List<WCGMobInstanceRef> mobInstanceList;   // 刷新小怪
    public List<WCGMobRef> mobList;                   // 刷新小怪

    public List<WCGCampObj> camp_list;                                  // 阵营信息
    public List<WCGMapGroupObj> groupList;                              // 地图阵营

    //地图预览条件
    public string dungeon_name;
    public long dungeon_unlock_level;
    public WCGGTextureIndex dungeon_icon;


    public List<WCGCommonAssetPathInfo> stage_load_prefab_list;         // 第三方美术资源列表,
    public int dungeon_battle_level;
    public long continue_kill_reset_cula_time;
    public List<int> hero_relive_cdtime;                              // 英雄下一次复活cd时间，单位毫秒 
    public long special_type;                                   //战斗配置 特殊类型


    public long team_config_id;                                   //队伍配置ID

    public float base_shake_radius;                               //震动半径

    public long battle_remark_list;                                //战斗种族优势备注表，战斗中提示

    public List<long> stage_load_tips;                              //战斗加载界面Tips
    public int quickBudilSearchRange;                               //建筑快速查找范围
    public List<WCGBattleTutorialLevelInfo> battleTutorialInfoList; // 战场关卡新手引导引导列表

    public long _refId
    {
        get { return id; }
    }

    // 读取教程信息的的字符串
    static public List<WCGBattleTutorialLevelInfo> readBattleTutorialInfoList(string _str)
    {
        List<WCGBattleTutorialLevelInfo> retList = new List<WCGBattleTutorialLevelInfo>();
        // Trim makes a whitespace-only string count as empty; a null string throws here.
        if (_str.Trim().Length <= 0)
            return retList;

        string[] frstStrArray = _str.Split(';');
        try
        {
            for (int i = 0; i < frstStrArray.Length; ++i)
            {
                string[] sceStrArray = frstStrArray[i].Split(':');
                WCGBattleTutorialLevelInfo newInfo = new WCGBattleTutorialLevelInfo();

                // An entry with fewer than two ':' fields logs and returns what was parsed so far,
                // dropping every later entry. A trailing ';' makes an empty last entry that lands
                // here too. With 'a:b;c:d' both pairs are kept; with 'a:b;c' only the first is.
                if (sceStrArray.Length < 2)
                {
                    Debug.LogError("TUTORIAL_Info 配置错误！ 格式 - AssetPath:ObjName:isPause");
                    return retList;
                }

                // 读取路径和对象名
                newInfo.setValue(sceStrArray[0], sceStrArray[1]);

                retList.Add(newInfo);
            }                        
        }
        catch (Exception e)
        {
            // Any exception ends the loop, and entries added before it stay in the returned list.
            Debug.LogError("TUTORIAL_Info list init error, check DungeonFrom: " + _str + "\n" + e.Message);
        }

        return retList;
    }


    static public List<WCGSimpleActorInfo> readSimpleActorInfoList(string _str)
    {
        List<WCGSimpleActorInfo> retList = new List<WCGSimpleActorInfo>();
        // A whitespace-only string returns an empty list; a null string throws here.
        if (_str.Trim().Length <= 0)
            return retList;

        string[] frstStrArray = _str.Split(';');
        for (int i = 0; i < frstStrArray.Length; ++i)
        {
            string[] sceStrArray = frstStrArray[i].Split(':');

            // Unlike the tutorial reader, a bad entry here is logged and skipped and the loop goes
            // on. '1001:5;;1002:7' yields two actors, while the empty middle entry fails to parse
            // and is logged.
            try
            {
                WCGSimpleActorInfo newInfo = new WCGSimpleActorInfo();
                newInfo.actorID = long.Parse(sceStrArray[0]);
                newInfo.actorLevel = int.Parse(sceStrArray[1]);
                retList.Add(newInfo);
            }
            catch (Exception e)
            {
                Debug.LogError("WCGSimpleActorInfo refObj init error, check DungeonFrom: " + _str + "\n" + e.Message);
            }
        }
        return retList;
    }

    public WCGMobRef getMobObj(long _refreshId)
    {
        // Linear search by refresh_id. mobList must be set, or reading Count throws.
        for (int i = 0; i < mobList.Count; ++i)
        {
            var obj = mobList[i];
            if (obj.refresh_id == _refreshId)
                return obj;
        }
        return null;
    }

    public WCGMobInstanceRef getMobInstanceRef(long _instanceId)
    {
        // Same linear search over mobInstanceList, matching mob_instance_id.
        for (int i = 0; i < mobInstanceList.Count; ++i)
        {
            var obj = mobInstanceList[i];
            if (obj.mob_instance_id == _instanceId)
                return obj;
        }
        return null;
    }

    public WCGMapGroupObj GetGroupObj(int _groupId)
    {
        // Returns the first group whose id matches; groupList must be set.
        for (int i = 0; i < groupList.Count; ++i)
        {
            if (groupList[i].id == _groupId)
                return groupList[i];
        }
        return null;
    }

    /// <summary>
    /// Returns true for every record. The last assignment before the return sets the flag to true
    /// whatever select_actor, select_hero and select_race hold.
    /// </summary>
    public bool hasBattleTeamConfig()
    {
        bool hasTeamConfig = false;
        if (select_actor != null && select_actor.Count <= 0)
            hasTeamConfig = true;

        if (select_hero != null && select_hero.Count <= 0)
            hasTeamConfig = true;

        if (select_race != 0)
            hasTeamConfig = true;

        // 支持 玩家只修改英雄等级 内容与NPC队伍相同
        hasTeamConfig = true;

        return hasTeamConfig;
    }
}
