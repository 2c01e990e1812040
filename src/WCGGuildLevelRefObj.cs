/*
 * Defines one row per guild level, keyed by the level number itself, with the experience needed,
 * the member cap and a daily sign-in reward id. WCGSOGuildLevelRefSet exposes the shared bundle
 * path and the "guild_level" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGGuildLevelRefObj : _IALBasicRefObj
{
    
    public long level;
    public int upgrade_need_exp;            //-- 升级到该分会所需经验
    public int max_member_num;              //-- 该级别分会最大成员数量
    public long daily_sign_reward_id;       //-- 每日签到奖励（暂定为武副本扫荡券，字段可改）

    #region _IALBasicRefObj implementation

    public long _refId
    {
        get
        {
            return level;
        }
    }
    #endregion

}

public class WCGSOGuildLevelRefSet : _TALSOBasicRefSet<WCGGuildLevelRefObj>
{
    #region _IALSOBasicRefSet implementation
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "guild_level";
        }
    }
    #endregion

}
