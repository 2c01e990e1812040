using UnityEngine;

public enum EWCGSpecialConditionType
{
    NONE,                       // 无
    GOD,                        // 无敌   
    BKB,                        // 禁魔  
    PHYS_IMM,                   // 免物理攻击 
    CONTROL,                    // 控制
    CAN_RECY,                   // 可回收
    IS_OPING,                   // 生产中
    /// <summary>
    /// The parameter list is positional: buffer type first, then an optional layer count defaulting
    /// to 1, then an optional source unit cid defaulting to 0.
    /// </summary>
    HAS_P_BUF,                  // 拥有buff-参数为<EWCGBufferType,层数(可忽略默认1),来源单位cid(可忽略默认0)>
    /// <summary>
    /// Read as a 0 or 1 flag rather than a bool, so it can share the numeric parameter form of the
    /// other conditions.
    /// </summary>
    IS_SELF_CARD,               // 自己的兵(0或1)
    IS_DEAD,                      // 死亡的标志
    IS_SHARE_TEAM,              // 是否是分享的队伍
}

public enum EWCGSpecialHurtTipType
{
    CRIT,       // 暴击
    DODGE,      // 闪避
    BECrit,     // 受到暴击
    BEDODGE,    // 受到闪避
}

public enum EWCGSpecialVariableType
{
    NONE,       // 无
    DISTANCE,   // 距离
    TIME,       // 时间
}

public enum EWCGStorageSizeType
{
    NONE,
    STORAGE_SIZE_INTERNAL_TOTAL,            // 机身总空间
    STORAGE_SIZE_INTERNAL_AVAILABLE,        // 机身可用空间
    STORAGE_SIZE_EXTERNAL_TOTAL,            // 外部存储总空间
    STORAGE_SIZE_EXTERNAL_AVAILABLE,        // 外部存储可用空间
}

public enum EWCGSummonOpenCardState
{
    Flying,       // 飞起中
    Idle,         // 悬停中
    Pressing,     // 按压中
    Turned,       // 翻开完成
    WaitTurn,     // 等待翻卡
    None,
}
public enum EWCGSummonStoneState
{
    None,
    EMPTY,          // 空地
    WAIT_UNLOCK,    // 锁定中
    UNLOCKING,      // 解锁中
    WAIT_OPEN,      // 等待开启
    PAUSE,          // 暂停
    UNLOCK,
}

public enum EWCGTarInfoType
{
    NONE,
    POS,
    INFO,         // 单需求信息如单单位pro枚举名称(string)或id(int number)
    /// <summary>
    /// Comma-separated key=value pairs in one string, as in "mov_speed=3,armor=5", giving two
    /// entries: mov_speed 3 and armor 5.
    /// </summary>
    ALL_INFO,     // 全集信息，string格式如"mov_speed=3,armor=5"
};

public enum EWCGTaskName
{
    NONE,
    LOGIN,
    JOINLADDER1,
    JOINLADDER2,
    WINLADDER1,
    WINLADDER2,
    ADDFRIEND,
    BUYGOODS,
    WATCHELITE,
}
public enum EWCGTaskState
{
    UNKNOWN,
    UNREACH,
    REACH,
    RECIEVED,
}
public enum EWCGTaskType
{
    NONE,
    DAILY_TASK,
}

public enum EWCGTeamBoolType
{
    IS_THERE_HERO_TB,       // 是否存在英雄
    IS_THERE_HERO_UP,       // 是否存在英雄现升级
    IS_CITY_LVL_UP,         // 主城是否升级
}

public enum EWCGTeamConditionType
{
    NONE,
    TEAM_P_R,               // 本队属性
    TEAM_V_R,               // 本队取值

    TEAM_S_R,               // 阵营队伍属性
    TEAM_S_COMP,            // 阵营队伍取值

    TEAM_BATTLE_TASK,       // 本队战斗任务
    ALL_ACT_S_R,            // 所有活动属性
    /// <summary>
    /// Carries two parameters, an int and then a string.
    /// </summary>
    SHARE_T_S_R,            // 共享队伍信息(int,string)
    COND_GROUP,             // 条件组(子条件组合), 不是具体条件
}

public enum EWCGTeamMemberViewType
{
    TeamMemberViewType_None,
    TeamMemberViewType_Member,
}

public enum EWCGTeamPropertyType
{
    NONE = 0,

    /// <summary>
    /// Values are fixed explicitly from 1, so they can be stored or sent as numbers; keep each
    /// existing number and append new members at the end.
    /// </summary>
    POPULATION = 1,                             // 现有人口
    POPULATION_PER = 2,                         // 人口利用
    POPULATION_MAX = 3,                         // 卡牌人口上限
    POPULATION_MAX_PER = 4,                     // 人口评率

    HERO_NUM = 5,
    COLLECT_PER = 6,
    PRODUCE_PER = 7,
    OPERATION_PER = 8,
    RECYCLE_PER = 9,
    TEAMSKILL_TIME_PER = 10,
    TEAMSKILL_COST_PER = 11,
    BATTLE_SPEED = 12,
    ROUGH_COLLECT_PER = 13,
    BUILDING_LV_1 = 14,
    BUILDING_LV_2 = 15,
    BUILDING_LV_3 = 16,
    CUR_HERO_NUM = 17,
}

public enum EWCGTeamSkillClass
{
    ATK,
    DEF,
    SUPPORT,
    CONTROL,
    NONE,
}

public enum EWCGTeamSkillEffectType
{
    DEFAULT,
    INCREASE,
    REDUCE,
}

public enum EWCGTeamSkillSignType
{
    NONE,
    SPY,    // 侦测
    BACK,   // 回防
    FIRE,   // 火球
    MOVE,   // 移动
}

public enum EWCGTeamState
{
    PREPARE,
    FIGHTING,
    WIN,
    LOSE,
    DRAW,
}

public enum EWCGTeamSurrenderState
{
    NONE,           // 未投降
    SURRENDER,      // 投降
    UNSURRENDER,    // 拒绝投降
}

public enum EWCGTeamTriggerType
{
    NONE,
    SUMMON,             // 召唤
    EFFECT_ID,          // 特效id
    COMPLETE_BATTLE_TASK,   // 完成战斗任务
    DO_TUTORIAL,        // 触发古代任务
}

/// <summary>
/// Unlike EWCGTeamPropertyType, this list has no NONE member and no explicit numbers, so
/// MAIN_CITY_LV is 0; inserting a member in the middle renumbers everything after it.
/// </summary>
public enum EWCGTeamValueType
{
    MAIN_CITY_LV,           // 主城等级          
    POPULATION,             // 现有人口
    SURPLUS_POPU,	        // 剩余人口
    POPULATION_PER,         // 人口利用
    POPULATION_MAX,         // 人口上限
    POPULATION_ENABLE_PER,  // 人口评率
    POPULATION_ENABLE_MAX,  // 人口评级上限
    GOLD,                   // 现有金木
    SCORE,                  // 现有compoint
    TIME,	                // 对局进行时间
    ROUGH,                  // 荒矿
    SOUL,                   // 现有灵魂
    ID,                     // 队伍id
    NB_BUILDING_LV_1,       // 1级建筑
    NB_BUILDING_LV_2,       // 2级建筑
    NB_BUILDING_LV_3,       // 3级建筑
    CARD_HAVE_COUNT,        // 拥有的卡牌总单位数
    CARD_BATTLE_COUNT,      // 召唤的卡牌数
    PRODUCE_HOUSE_COUNT,    // 卡包
    UNLOCK_HERO_COUNT,      // 已解锁英雄数量
    DEATH_HERO_COUNT,       // 阵亡英雄数量
    TEAM_SKILL_NUM,             // 队长技使用次数
    KILL_ALL,               // 击杀数
    KILL_HERO,              // 击杀英雄数
    ALL_DAMAGE,             // 总输出
    ALL_DEFENSE,            // 总承伤
    ALL_TREAT,              // 总治疗
    CAMP_TEAM_NUM,          // 阵营内队伍数量
    CUMULATIVE_GOLD,        // 累计金
    CUMULATIVE_ROUGH,       // 累计木
    CUMULATIVE_SOUL,        // 累计魂
    CARD_PRODUCING_COUNT,   // 卡包在生产中的兵的数量
    INJURED,                // 受创量(相当于损失的HP)
    DAMAGE,                 // 输出量(比如造成70点伤害)
    HUMAN_COST,
}

public enum EWCGTeamVariableType
{
    NONE,
    NUM,
    TEAM_PRO,
    TEAM_VALUE,
    RND,
    AB_VALUE,
    SPE_GROUP_PRO,
    SPE_GROUP_VALUE,
    SPE_GROUP_RES,
    CAMP_PRO,
    CAMP_RES,   // 阵营资源

    ALL_TEAM_VALUE,     // 所有队伍获得的相同数值总值
    AVG_TEAM_VALUE,     // 所有队伍获得的相同数值中值
    ALL_CAMP_VALUE,     // 所有队伍相同同阵营获得的相同数值总值
    AVG_CAMP_VALUE,     // 所有队伍相同同阵营获得的相同数值中值
    ALL_TEAM_NUM,       // 队伍数量(所有队，对任何人有效)
}
