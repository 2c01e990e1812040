/*
 * Holds game-wide tuning values as one serializable reference row whose key is always 1000, the
 * same number WCGSOGeneralRefSet exposes as generalId. The constructor seeds a subset of fields
 * with defaults, and every other field starts at zero, false or null. Apart from the key, the only
 * behaviour is getTimesPrice, which picks a price tier from replace_task_cost_list for a given
 * replacement count. Units differ from field to field (milliseconds, seconds, percentages,
 * ratios), so check each field's suffix and comment before comparing or combining two values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WCGGeneralRefObj : GarvaFen._IALBasicRefObj
{
    /// <summary>
    /// The constructor gives this list no default, so it is null on a fresh instance; code that
    /// indexes it needs loaded data or a null check.
    /// </summary>
    public List<int> damage_factor;               //-- 伤害系数(地形攻击者防守者)
    public int pre_operation_num;               //-- 预判操作时间(单位毫秒)
    public int min_crit_damage;                 //-- 暴击伤害由于扣除闪避而减少的最小值

    public long military_rank_buff_id;          //-- 军衔加成的BUFF
    public int melee_dis;                       //-- 近战攻击距离

    public WCGGSpriteIndex population_icon;                     //-- 人口图标

    public long surrender_show_time;            //-- 投降申请过期时间显示阈值[单位：秒]

    public long max_free_change_name_num;       //-- 玩家最大可重命名次数
    /// <summary>
    /// Like the other price objects and price lists in this class, this has no default and starts
    /// as null.
    /// </summary>
    public LANRARIAGoodsPriceInfoObj rename_cost;              //-- 重命名收费
    /// <summary>
    /// The name length bounds get no constructor default, so both start at 0, and nothing in this
    /// class checks that min_name_length is at most max_name_length.
    /// </summary>
    public int max_name_length;
    public int min_name_length;

    /// <summary>
    /// Neither queue count has a default, and neither is clamped against the other here.
    /// </summary>
    public int composite_queue;                 //-- 初始合成队列
    public int max_composite_queue;             //-- 最大合成队列
    public LANRARIAGoodsPriceInfoObj card_up_cost;             //-- 升级卡牌开销
    public float per_coin_acce_time;            //-- 每个大搜元加速时间
    public List<LANRARIAGoodsPriceInfoObj> add_card_queue_cost; //-- 添加队列开销列表

    /// <summary>
    /// The constructor seeds the four terrain thresholds below to 50, 2000, 100 and 50. The height
    /// fields are short, so configured values must fit in -32768..32767.
    /// </summary>
    public short injury_dodge_height;           //-- 地形差大于该值检查可否闪避
    public int injury_height_dodge_chance;      //-- 受伤高度陷阱时规避几率
    public short can_view_delta_height;         //-- 地形差大于该值不可视
    public short can_walk_delta_height;         //-- 地形差大于该值不可通行

    /// <summary>
    /// Unlike the chat limits that follow, max_friend_count has no constructor default and is 0 on
    /// a new instance.
    /// </summary>
    public int max_friend_count;                //-- 玩家最大好友数量
    public int max_friend_chat_num;             //-- 好友聊天栏中最多的聊天次数，与设计有关
    public int max_friend_chat_content_length;  //-- 好友最大聊天长度，与设计有关
    /// <summary>
    /// Both tutorial starting points are seeded in the constructor, to 2 and 1001.
    /// </summary>
    public long first_tutorial_id;              //-- 第一开始的教程id
    public long first_tutorial_PVE_Level;       //-- 第一开始的教程PVE关卡

    public int ranking_show_count;              //-- 排行榜刷新显示前X名玩家
    public float search_during_time;            //-- 匹配搜索从无限延时变成固定延时[单位：秒，包括战斗场景加载时间]
    public List<EWCGLanguage> show_lang_list;   //-- 会显示的语言列表

    public long default_player_icon;            //-- 默认玩家头像(data_id)
    public long default_player_icon_bgk;        //-- 默认玩家头像背景(data_id)
    public List<WCGGTextureIndex> robot_icon_list;         //-- 欢乐模式机器人使用的头像

    /// <summary>
    /// Holds WCGGradeInfo entries; WCGGradeInfo.readGradeInfoList can build such a list from
    /// "grade:star:score;..." text.
    /// </summary>
    public List<WCGGradeInfo> custom_battle_robot_grade;   //-- 自定义房间内机器人军衔

    public long binding_email_rewardId;         //-- 绑定邮箱奖励ID (google)
    public long binding_email_mailId;           //-- 绑定邮箱奖励邮件ID (google)

    //------增加按周数据 B-----------------
    public int week_exp_upper_limit;            //-- 必定无惩罚经验上限
    public int week_exp_upper_limit_added_per;  //-- 超过经验上限，再次获得经验的有限程序会降低（百分比）
    public int week_silver_upper_limit;         //-- 必定无惩罚元晶上限
    public int week_silver_upper_limit_added_per;   //-- 超过元晶上限，再次获得元晶的有限程序会降低（百分比）
    //------增加按周数据 E-----------------

    //首战奖励
    public List<long> first_battle_dungeonid;             //-- 参与首战奖励的关卡id

    public long binding_email_cd;               //-- 绑定邮箱奖励倒计时(ms)

    public int per_page_live_num;               //-- 直播列表每页数量
    public long grade_with_robot;               //-- 该军衔以上强制与机器人匹配(大于等于该值)
    public long grade_with_robot_time;          //-- 军衔大于等于grade_with_robot参数后匹配时长(ms)
    public int max_pending_produce_count;       //-- 最大挂单生产数量
    public int match_winpro_ratio;              //-- 匹配胜率比值（基础）

    //战报数据
    public long battle_data_version_num;        //-- 战报数据版本号
    public int custom_battle_max_audience_num;  //-- 自定义房间最大观战人数
    public int audience_ob_count_down_num;      //-- 大于x人观战,广播变为倒计时

    //公会相关
    public List<long> guild_join_condition_list;           //-- 公会加入条件
    public int guild_name_max_length;           //-- 公会名字最大长度
    public int guild_name_min_length;           //-- 公会名字最短长度
    public int guild_create_gem_cost;           //-- 创建公会宝石消耗数量
    public int guild_recommend_count_per_page;  //-- 公会推荐每页显示数量
    public int guild_change_name_cost;          //-- 公会改名消耗宝石数量
    public int guild_change_icon_cost;          //-- 公会更改头像消耗宝石数量
    public int guild_change_national_cost;      //-- 公会更改国旗消耗宝石数量
    public int guild_join_cd;                   //-- 加入公会操作CD
    public int guild_join_applyNum;             //-- 公会可申请人数
    public int guild_query_limitNum;            //-- 公会搜索结果上限
    public int friend_chat_send_cd_sec;         //-- 发送好友聊天CD
    public int guild_chat_send_cd_sec;          //-- 发送公会聊天CD
    //公会副本配置
    public string guild_default_manifesto;      //-- 公会宣言默认内容
    public int guild_manifesto_max_length;      //-- 公会宣言最大长度
    public int guild_manifesto_min_length;      //-- 公会宣言最短长度
    public int guild_day_kick_max;              //-- 公会每天最大踢人数量

    public int create_room_need_player_level;        //-- 创建房间需要的玩家等级
    /// <summary>
    /// These password bounds are long while most other length limits here are int, and neither has
    /// a default.
    /// </summary>
    public long room_password_max_length;       //-- 自定义房间密码最大长度
    public long room_password_min_length;       //-- 自定义房间密码最短长度
    /// <summary>
    /// Gets the same six defaults as guild_join_condition_list, held in its own list.
    /// </summary>
    public List<long> custom_battle_join_room_grades;      //-- 限制自定义房间加入等级
    public long put_actor_segment_guide_show_time; //-- 单元摆放教程提示显示时间

    //-主界面新增模块参数
    public int task_weekly_active_max;          //-- 每周最大活跃度

    //-每日随机任务
    public int daily_task_random_refresh_num;   //-- 每日随机任务每日免费随机任务刷新次数
    public int daily_task_free_change_nun;      //-- 每日随机任务每日免费更换任务次数

    //-奥义
    public float team_skill_show_time;      //-- 奥义显示时间
    public long can_not_enter_view_type_when_match;    //-- 匹配过程中禁止进入界面类型

    //-禁用声音系统
    public bool disableVoice;               //-- 禁用游戏中通话

    //-単位战斗
    public int battle_communication_cd_ms;   //-- ms内发了一条则禁用发文字
    public int quick_message_max_count;      //-- 选中常用语数量上限
    public float release_skill_break_show_time;   //-- 释放技能跳出技树界面至主界面的延时总时间
    //-- 任务池更新时间点
    public long daily_first_reward_refresh_time;  //-- 每日首胜任务组刷新时间
    public long daily_grade_reward_refresh_time;//-- 每日军衔任务组刷新时间
    public float summon_time_price;         //-- 召唤加速时间单价(其后续时间计算基于秒)
    public int summon_poz_num;              //-- 召唤加速占比(比值)
    public int summon_need_scorenum;        //-- 触发召唤条件所需得分
    public int summon_win_scorenum;         //-- 召唤时压制赢得的得分
    public int summon_scorenum_lose_ratio;  //-- 召唤时压制差南的得分比率
    public int summon_scorenum_draw_ratio;  //-- 召唤时压制相同的得分比率
    public int summon_scorenum_lose_ratiox; //-- 召唤时压制差南(其它)的得分比率
    public int summon_scorenum_lose_ratiot; //-- 召唤时压制差南(自身)的得分比率
    public int summon_scorenum_draw_ratiox; //-- 召唤时压制相同(其它)的得分比率
    /// <summary>
    /// The _1v1 and _3v3 variants sit beside the mode-neutral ratiox and ratiot fields. Each one is
    /// an independent value, and nothing in this class derives one from another.
    /// </summary>
    public int summon_scorenum_lose_ratiox_1v1; //-- 召唤时压制差南(其它)的得分比率(1v1)
    public int summon_scorenum_lose_ratiox_3v3; //-- 召唤时压制差南(其它)的得分比率(3v3)
    public int summon_scorenum_lose_ratiot_1v1; //-- 召唤时压制差南(自身)的得分比率(1v1)
    public int summon_scorenum_lose_ratiot_3v3; //-- 召唤时压制差南(自身)的得分比率(3v3)
    public int summon_scorenum_draw_ratiox_1v1; //-- 召唤时压制相同(其它)的得分比率(1v1)
    public int summon_scorenum_draw_ratiox_3v3; //-- 召唤时压制相同(其它)的得分比率(3v3)
    /// <summary>
    /// Neither room-type list has a default, so both are null on a fresh instance.
    /// </summary>
    public List<EWCGRoomType> summon_room_type_list;//-- 召唤属性可生效的房间 房间类型列表
    public List<EWCGRoomType> firstwin_room_type_list;//-- 首战可生效的房间 房间类型列表
    public int request_guild_donate_cd_seconds; //-- 请求公会捐献数值的时间冷却
    public int guild_donate_log_count_limit;    //-- 展示公会捐献记录的数量限制
    public int week_guild_exp_upper_limit;      //-- 公会每周经验上限

    //-新手引导
    public float horizontal_off_set; //-- 新手引导自动整体向右移动的值

    /// <summary>
    /// Seeded to 8 by the constructor.
    /// </summary>
    public int trigger_max_deep; //-- trigger表达式解析递归最大深度

    //单机任务
    public int daily_task_max_num;                         //-- 每日任务最大数量
    /// <summary>
    /// getTimesPrice reads this list, and WCGTimesPrice.getTimesPriceList can build it from
    /// "times:gem;times:gem" text. While it is null, getTimesPrice returns null for every count.
    /// </summary>
    public List<WCGTimesPrice> replace_task_cost_list;               //-- 替换任务消耗价格列表
    public long summon_auto_unlock_buf;                 //-- 召唤不足解锁的buff id

    public int summon_speed_tip_remain_sec;             //-- 进度条剩几秒时作加速提示

    public float mic_on_volume;                     //-- 说话音量

    //-Other
    public List<long> ai_random_icon_bgk_list; //-- 机器人随机符号的ID

    //充值
    public long recharge_cd_ms;                 //-- 充值CD,单位毫秒
    public int pveLevelMaxStar;                 //-- pve关卡最大评星数目

    public bool enableFeedback;                 //意见反馈功能开关

    //4.6
    public long lazyPlayerJudgeTime;            //-- 判断是否是懒人玩家时间
    //聊天室
    public int min_session_count;       //-- 玩家初始状况下能创建的最大房间数
    public int session_player_count;    //-- 普通房间最大人数
    public int max_session_msg_count;   //-- 房间最大聊天消息缓存条数
    public int send_chat_msg_cd_sec;    //-- 发言CD
    public int max_chat_msg_length;     //-- 普通聊天消息最大长度
    public int session_idle_player_count;//-- 房间空闲人数阈值
    public int chat_report_player_cd_sec; //-- 举报玩家CD
    public float battle_remark_show_time; //-- 点赞/唾骂显示几秒后隐藏

    /// <summary>
    /// The horn show times are long values with no defaults, while the big-horn stay bounds below
    /// are int seconds with defaults, so keep their units apart when combining them.
    /// </summary>
    public long chat_small_horn_show_uniform; //-- 小喇叭显示时间
    public long chat_big_horn_show_uniform;     //-- 大喇叭显示时间
    //道具价格 以后可以重构为每个道具定价
    public List<LANRARIAGoodsPriceInfoObj> chat_small_horn_cost_item_list;     //-- 小喇叭道具价格
    public List<LANRARIAGoodsPriceInfoObj> chat_big_horn_cost_item_list;  //-- 大喇叭道具目标价格
    public int chat_big_horn_min_stay_sec;   //-- 大喇叭保底显示时间
    public int chat_big_horn_max_stay_sec;   //-- 大喇叭最大可选显示时间
    public int session_join_player_count;   //-- 最大加入的房间人数
    public int max_session_count;           //-- 聊天室房间最大数量
    public int max_voice_recording_length_sec; //-- 最大录音长度
    public int min_voice_recording_length_sec; //-- 最小录音长度
    public long chat_small_horn_goods_id;   //-- 小喇叭道具ID
    public long chat_big_horn_goods_id;     //-- 大喇叭道具ID
    //-聊天禁言
    public int chat_forbid_need_num;     //-- 玩家禁言举报次数
    public int chat_forbid_chat_time;    //-- 玩家禁言时长
    public int chat_forbid_availability_time; //-- 玩家可被举报时间

    //-- 主C服务器配置
    public float lose_mvp_coefficient;                      //-- 月夜之战队友死亡判定回合MVP系数
    public int max_recent_game_count;                    //-- 取最近最大有效战局数量

    //-- 自定义房间
    public int custom_room_auto_refresh_cd;                 //-- 刷新最新6场对战记录所需要的时间冷却

    //-- 组队
    public int team_battle_invite_cd_sec;                   //-- 组队匹配发起匹配CD

    #region 接口
    /// <summary>
    /// Assigns defaults to a subset of fields; every field not named here keeps its type default.
    /// The two list fields get fresh six-element lists, so each instance owns its own lists.
    /// </summary>
    public WCGGeneralRefObj()
    {
        this.injury_dodge_height = 50;
        this.injury_height_dodge_chance = 2000;
        this.can_view_delta_height = 100;
        this.can_walk_delta_height = 50;
        this.max_friend_chat_num = 20;
        this.max_friend_chat_content_length = 64;
        this.first_tutorial_id = 2;
        this.first_tutorial_PVE_Level = 1001;
        this.ranking_show_count = 3;
        this.guild_join_condition_list = new List<long>();
        this.guild_join_condition_list.Add(1);
        this.guild_join_condition_list.Add(4);
        this.guild_join_condition_list.Add(8);
        this.guild_join_condition_list.Add(13);
        this.guild_join_condition_list.Add(18);
        this.guild_join_condition_list.Add(23);
        this.guild_create_gem_cost = 1000;
        this.guild_recommend_count_per_page = 5;
        this.guild_join_cd = 86400;
        this.guild_join_applyNum = 5;
        this.guild_query_limitNum = 50;
        this.custom_battle_join_room_grades = new List<long>();
        this.custom_battle_join_room_grades.Add(1);
        this.custom_battle_join_room_grades.Add(4);
        this.custom_battle_join_room_grades.Add(8);
        this.custom_battle_join_room_grades.Add(13);
        this.custom_battle_join_room_grades.Add(18);
        this.custom_battle_join_room_grades.Add(23);
        this.release_skill_break_show_time = 3;
        this.trigger_max_deep = 8;
        this.daily_task_max_num = 5;
        this.mic_on_volume = 0.3f;
        this.recharge_cd_ms = 3000;
        this.pveLevelMaxStar = 3;
        this.lazyPlayerJudgeTime = 180;
        this.min_session_count = 10;
        this.session_player_count = 5000;
        this.max_session_msg_count = 50;
        this.send_chat_msg_cd_sec = 3;
        this.max_chat_msg_length = 30;
        this.session_idle_player_count = 1000;
        this.chat_report_player_cd_sec = 300;
        this.battle_remark_show_time = 2000;
        this.chat_big_horn_min_stay_sec = 3;
        this.chat_big_horn_max_stay_sec = 20;
        this.session_join_player_count = 10000;
        this.max_session_count = 999;
        this.max_voice_recording_length_sec = 10;
        this.min_voice_recording_length_sec = 1;
        this.chat_forbid_need_num = 50;
        this.chat_forbid_chat_time = 60;
        this.chat_forbid_availability_time = 60;
        this.max_recent_game_count = 20;
        this.team_battle_invite_cd_sec = 3;
    }

    #endregion

    #region IALBasicRefObj implementation
    /// <summary>
    /// Returns 1000 no matter what the fields hold, so every instance reports the same key, equal
    /// to WCGSOGeneralRefSet.generalId.
    /// </summary>
    public long _refId
    {
        get
        {
            return 1000;
        }
    }
    #endregion
    
    #region 接口
    /// <summary>
    /// Returns the entry whose times equals _times. If no entry matches, it falls back to the entry
    /// with the largest times, so counts past the configured tiers reuse the top price. With tiers
    /// 1:10, 2:20 and 3:40, _times 2 gives 2:20 and _times 5 gives 3:40. A count below every tier
    /// also falls back: with tiers 2 and 3, _times 1 returns tier 3.
    /// </summary>
    public WCGTimesPrice getTimesPrice(int _times)
    {
        // A null list, or a count of zero or less, returns null without scanning.
        if (replace_task_cost_list == null || _times < 1)
        {
            return null;
        }

        // Tracks the highest-times entry seen so far. It stays null for an empty list or a list of
        // only null entries, and then null is the result.
        WCGTimesPrice maxConfigObj = null;
        WCGTimesPrice tempTimesPrice = null;
        for (int i = 0; i < replace_task_cost_list.Count; ++i)
        {
            tempTimesPrice = replace_task_cost_list[i];
            if (tempTimesPrice == null)
            {
                continue;
            }

            // An exact match returns at once, so entries after it are never examined.
            if (tempTimesPrice.times == _times)
            {
                return tempTimesPrice;
            }

            // The strict less-than keeps the first of several entries that share the top times
            // value.
            if (maxConfigObj == null || maxConfigObj.times < tempTimesPrice.times)
            {
                maxConfigObj = tempTimesPrice;
            }
        }

        return maxConfigObj;
    }
    #endregion
}
