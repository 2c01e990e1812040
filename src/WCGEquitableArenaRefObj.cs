/*
 * Rules and rewards for each arena format, keyed by the format enum as int. It covers the
 * loss-streak limit, shown reward ids, challenge cost, free challenge interval, dungeon list,
 * display text and two reward id lists.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WCGEquitableArenaRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get
        {
            return (int)equitable_arena_type;
        }
    }

    public EWCGEquitableArenaType        equitable_arena_type;		        // ID
    public int                           equitable_arena_max_lose_num;      // 连败次数上限
    public long							 reward_high_show;				    // 高额奖励
    public long							 reward_low_show;                   // 低保奖励
    public long							 reward_high_show_detail;	        // 获得高额奖励详情
    public long							 reward_low_show_detail;	        // 获得低保奖励详情
    public LANRARIAGoodsPriceInfoObj          challenge_cost;                    // 挑战消耗
    /// <summary>
    /// For example, 3600 means a one-hour interval between free challenges.
    /// </summary>
    public long							 free_challenge_interval_time;      // 免费挑战间隔时间，单位：秒，0不存在免费挑战
	public List<long> dungeon_list;     // 副本	

	// 最下方赛制的描述信息
	public string desc;
	
    public string name;	// 赛制名称	
    // 赛制title图标
    public WCGGTextureIndex        texture_index;

    // 积分奖励
    public List<long>                    win_reward_accumulate_list;          // 积分达到时 各自的奖励id列表
    /// <summary>
    /// Both lists hold reward ids only; the rewards themselves are looked up by id.
    /// </summary>
    public List<long>                    cumulative_victory_reward_list;       // 累胜奖励id列表
}
