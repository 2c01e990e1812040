/*
 * Describes when each matching type opens and closes, with its prepare time, default dungeon and
 * reward settings. WCGSOMatchOpenInfoRefSet exposes the "match_open_info" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGMatchOpenInfoRefObj : _IALBasicRefObj
{
    public EWCGMatchingType match_type;
    public long open_sec;                   //-- 按照UTC时间
    public long close_sec;                  //-- 按照UTC时间
    public long prepare_time;
    public long default_dungeon;
    public long matching_reward_ref_id;     //-- 排位赛马奖励[优先级3]
    /// <summary>
    /// Kept as raw text; nothing in this class parses it.
    /// </summary>
    public string battle_honor_list;        //-- 军衔以上战功奖励[优先级4]

    #region _IALBasicRefObj implementation
    /// <summary>
    /// The key is the enum's integer value, so two rows of the same matching type produce the same
    /// key.
    /// </summary>
    public long _refId
    {
        get
        {
            return (int) match_type;
        }
    }
    #endregion

}
public class WCGSOMatchOpenInfoRefSet : _TALSOBasicRefSet<WCGMatchOpenInfoRefObj>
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
            return "match_open_info";
        }
    }
    #endregion
}
