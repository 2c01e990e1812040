/*
 * Names game events such as recharges, card upgrades, ladder matches, guild actions and rewards,
 * each with an explicit value running from 0 to 81 with no gaps. A second enum,
 * EWCGGameEventIndex, numbers a shorter set of login, level and tutorial milestones from 1 to 7,
 * with NONE at zero. Because every value is written out, a member inserted mid-list shifts no
 * others, but it needs a number not yet used, or two names would compare equal.
 */
using UnityEngine;

public enum EWCGGameEvent
{
    RECHARGE = 0,
    COMBINECARD = 1,
    BUY_CARD_CHIP = 2,
    GM_CMD = 3,
    BUY_GOODS = 4,
    MAIL_REWARD = 5,
    RENAME = 6,
    UPGRADE_CARD = 7,
    BUY_CARD_UPQUEUE = 8,
    REDUCE_CARD_UPTIME = 9,
    PLAYER_LEVELUP = 10,
    LADDER_ONE2ONE = 11,
    LADDER_TWO2TWO = 12,
    LADDER_THREE2THREE = 13,
    SEASON_GRADES = 14,
    SEASON_RANKING = 15,
    PVPLEVEL = 16,
    TUTORIAL = 17,
    BINGING_EMAIL = 18,
    TASK_REWARD = 19,
    GM_TASK_REWARD = 20,
    TASK_SWITCH = 21,
    TASK_PRE_SWITCH = 22,
    PLAYER_INIT = 23,

    GUILD_CREATE = 24,          //创建军团
    GUILD_CHANGENAME = 25,      //改变名字
    GUILD_CHANGEICON = 26,      //改变图标
    GUILD_CHANGENOTIONAL = 27,  //改变宣言

    RECHARGE_EXTRA = 28,              //充值，额外支付需求
    RECHARGE_ITEMGAIN = 29,           //充值，物品增加(礼包)
    RECHARGE_SERVER_GOOD_GIVE = 30,   //充值，活动赠送
    RECHARGE_ACTIVITY_BONUS = 31,     //充值，充值活动赠送
    RECHARGE_DEFALUTL_ITEMGAIN = 32,  //默认奖励

    TASK_ACTIVEBOX = 33,              //任务，宝箱

    EQUITABLE_BOX = 34,               //一带二
    EQUITABLE_OPEN = 35,              //一带二

    PHPCOMPLETE_ACTIVITY = 36,        // 通知完成活动
    GMCOMPLETE_ACTIVITY  = 37,        // 通知完成活动
    PLAYERCOMPLETE_ACTIVITY = 38,     // 通知完成活动

    GIFT_CODE = 39,                   //GIFT CODE
    CUSTOMGAME_END = 40,              // 自定义游戏结束

    DAILY_LADDER_GRADE_REWARD = 41, // 天梯等级奖励
    DAILY_MATCH_FIRST_WIN_REWARD = 42, //  盘后赛每日首胜奖励

    AKEY_UNLOCK_SUMMON = 43, // 一键解锁召唤卡
    GET_SUMMON = 44, // 领取召唤卡

    GET_BATTLE_SCORE = 45,     // 观察一盘录像(只有每日第一次有效)
    SELL_BAG_ITEM = 46,

    GUILD_DAILY_SIGN = 47,     // 每日军团签到
    GUILD_DONATE = 48,
    GUILD_DONATE_ROLLBACK = 49,
    GROWTH_TAKEREWARD = 50,
    GROWTH_TAKE_SUB_REWARD = 51,
    USE_BAG_ITEM = 52,
    EQUITABLE_END = 53,
    CASUAL_END = 54,
    GUILD_DONATE_COST = 55,
    GUILD_DONATE_REWARD = 56,
    PLAYERCOMPLETE_ACHIEVE = 57,
    REMOTE_EFFECT = 58,
    SUMMON_CARD = 59,
    ADD_FRIEND = 60,
    BATTLE_END = 61,
    SUMMON_SPEED_UP = 62,
    GUILD_CREATE_FAIL = 63,
    CORSSDAY_LOGIN = 64,
    VIEW_BATTLE_RECORD = 65,
    VIEW_ELITE_RECORD = 66,
    UNLOCK_ICON_BGK = 67,
    QUERY_BUFF_LIST = 68,
    TAKE_VERSOIN_UP_REWARD = 69,
    BUFF_EXPIRED = 70,
    BEEN_REPORTED = 71,
    BUY_SKIN = 72,
    PVE_CHAPTER = 73,
    CHG_ICON_BGK = 74,
    GUILD_CHANGEICON_FAIL = 75,
    SEND_CHAT_SMALL_HORN = 76,
    SEND_CHAT_BIG_HORN = 77,
    SELECT_RACE = 78,
    VOTE_ELITE_RECORD = 79,
    BUY_HORN = 80,
    /// <summary>
    /// NONE sits last at 81 instead of at zero, so default(EWCGGameEvent), and any field left
    /// unset, reads as RECHARGE rather than NONE; code that means no event has to assign NONE
    /// explicitly.
    /// </summary>
    NONE = 81,
}


// 以全局唯一ID作为索引，方便可能的分区
public enum EWCGGameEventIndex
{
    /// <summary>
    /// Unlike EWCGGameEvent, this enum puts NONE at zero, so an unset index reads as NONE.
    /// </summary>
    NONE = 0,
    GE_LOGINGAMESERVERSUC = 1,              //登陆成功
    GE_UPLEVEL = 2,                         //玩家等级提升
    GE_CREATEROLE = 3,                      //创建受色
    GE_LOGOUT = 4,                          //下线
    GE_ACHIEVEDLEVEL = 5,                   //达到等级
    GE_PURCHASED = 6,                       //成功购买(设为NONE，在付款成功回调中检索类型，如果类型合适则触发)
    GE_COMPLETEDTUTORIAL = 7,               //完成新手引导
}
