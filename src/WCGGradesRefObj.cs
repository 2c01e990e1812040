/*
 * Rank records holding icon, star honor, rewards, demotion floor, robot-match settings and
 * weighted dungeon pools for 1v1 and 2v2 matches. The ref set names the 'grades' table.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using GarvaFen;

[Serializable]
public class WCGGradesRefObj : _IALBasicRefObj
{
    public long id;
    public string grades_des;  
    public WCGGTextureIndex icon; //icon
    public int upgrade_star_honer;//#升星荣誉
    public List<long> reward_ids;
    public int reward_id;//# 稀土
    public int daily_reward_id;//#每日稀土
    public int reset_grades;//#段位降低最低配置
    public WCGCommonAssetPathInfo grade_prefab;//#段位的美术特效
    public int match_robot_serieslosetime;//#连败3次以上AI难度下降
    public EWCGDifficulty match_robot_difficulty;//#机器人难度，client用这个匹配机器人AI       
    public float live_grades_addition_coefficient;//#在线阵营加成系数       
    public List<WCGDungeonWeight> dungeon_1v1_list;
    public List<WCGDungeonWeight> dungeon_2v2_list;    
    public List<long> unlock_dungeon_list;
    public long ai_id;
  
    public long _refId
    {
        get { return id; }
    }
}

/// <summary>
/// A dungeon id paired with a weight, the element type of the 1v1 and 2v2 pools.
/// </summary>
public class WCGDungeonWeight
{
    public long dungeonId;
    public int weight;
}

public class WCGSOGradesRefSet : _TALSOBasicRefSet<WCGGradesRefObj>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "grades"; }
    }
}
