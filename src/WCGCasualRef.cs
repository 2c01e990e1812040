/*
 * Casual match mode record keyed by id. It gives the team layout, the card selection source, a
 * special card list and a matching reward reference.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WCGCasualRef : GarvaFen._IALBasicRefObj
{
    // 实现getter。
    public long _refId
    {
        get
        {
            return id;
        }
    }

    public long id;   // 自由匹配模式id

    public int team_count;//禁止ui端直接赋值

    public int player_count_per_team;//禁止ui端直接赋值

    public bool is_equitable;

    // 牌库类型
    public EWCGCardSelector card_select_type;//禁止ui端直接赋值
    public int card_pool_id;//禁止ui端直接赋值
    // 特定卡组
    public List<long> special_cards;//禁止ui端直接赋值

    // 匹配奖励表
    public long matching_reward_ref_id;

    /// <summary>
    /// Kept as a raw string; this record does not parse it.
    /// </summary>
    public string battle_honor_list;
}
