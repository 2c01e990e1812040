/*
 * Serializable data holders for a dungeon's camps, mob placements, mob spawn settings and map
 * groups. A map group packs its friend and shared-view relations as bits in long masks, and
 * isFriend and isShareViewGroup test one group's bit in them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// 阵营
[Serializable]
public class WCGCampObj
{
    public long dungeon_id;
    public int camp_id;
    public List<int> group_list;
    public int share_group;
    public DLMapPos end_view_pos;
    public float end_view_camera_orthographic_size;
}

// 小怪实例
[Serializable]
public class WCGMobInstanceRef
{
    public long mob_instance_id;
    public long mob_refresh_id;
    public int groupId;
    public DLMapPos pos;
    /// <summary>
    /// Starts as an empty list, so a record created without patrol points holds an empty list
    /// rather than null.
    /// </summary>
    public List<DLMapPos> patrolPos = new List<DLMapPos>();
}

// 小怪刷新配置
[Serializable]
public class WCGMobRef
{
    public long refresh_id;
    public EWCGUnitType unit_type;
    public long mobId;
    public int level;
    public List<long> death_effect_id;
    public List<LANRARIAAddBuffInfo> birth_buf_list;
    public List<long> birth_effect_id;
    public WCGPropertyModifier addition_property;
    public WCGTeamPropertyModifier team_property;
    public int new_ai_id;
    public int new_defence_ai_id;
}

// 地图组
[Serializable]
public class WCGMapGroupObj
{
    public int id;
    public WCGGSceneIndex scene;
    public long friend; // 友军btflag
    public long share_view_group; // 共享视野btflag
    public List<int> share_res_group = new List<int>(); // 共享资源btflag
    public WCGCameraSettingInfo group_camera_setting;   // 共享视野包含阵营的摄像机设定
    public long default_race;       // 默认职业注入
    public List<int> auto_battle_id;    // 自动战斗编号列表
    public List<long> battle_task_id;   // 战斗任务编号列表
    public WCGCommonAssetPathInfo minimap_view_prefab;  // 小地图预制体
    public WCGCommonAssetPathInfo minimap_friend_view_prefab;       // 适用于视野图和占位图的预制体
    public WCGCommonAssetPathInfo population_friend_view_prefab;        // 适用于视野图和占位图的预制体
    public WCGCommonAssetPathInfo player_detail_self_view_prefab;           // 玩家详情面板自己阵营预制体
    public WCGCommonAssetPathInfo player_detail_friend_view_prefab;            // 玩家详情面板友方阵营预制体
    public WCGCommonAssetPathInfo player_detail_enemy_view_prefab;            // 玩家详情面板敌方阵营预制体
    public bool is_mid_group;       // 是否是中立阵营
    public Vector2 auto_build_firstpoint;   // 自动寻路起始点

    public bool isFriend(int _groupId)
    {
        // Tests bit _groupId of friend. With friend = 10 (binary 1010), groups 1 and 3 are friends
        // and group 2 is not. The mask 1 << _groupId is built as an int and then widened to long
        // for the AND.
        return ((friend & (1 << _groupId)) == 0) ? false : true;
    }

    public bool isShareViewGroup(int _groupId)
    {
        // Same bit test as isFriend, run against share_view_group instead.
        return ((share_view_group & (1 << _groupId)) == 0) ? false : true;
    }
}
