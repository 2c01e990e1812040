using UnityEngine;

public enum EWCGTechnologyItemInitType
{
    ACTOR,
    BUILDING,
}
public enum EWCGTechnologyItemState
{
    NONE,
    /// <summary>
    /// NONE is 0 and NOT_OPERABLE is fixed at 1, so the following members are 2, 3 and 4, matching
    /// the numbers in their comments.
    /// </summary>
    NOT_OPERABLE = 1,            // 1-不可操作
    PENDING_OPERATION,            // 2-可操作-待升级
    INPROGRESS,                 // 3-升级中
    OPERATION_COMPLETED,        // 4-升级完成
}
public enum EWCGTechnologyTabType
{
    ALL,       // 全部
    RECOMMOND,         // 推荐
    NORMAL,          // 普通
}

public enum EWCGUserFromType
{
    /// <summary>
    /// NONE is pinned to 0 so that a default-initialised value means no external account source.
    /// </summary>
    NONE = 0,
    FACEBOOK,
}

public enum EWCGTestBattleToggle
{
    CREATE_MODE,
    CREATE_NON_AI_ACTOR,
    INFINITE_HP,
    BATTLE_MODE,
}

public enum EWCGTipType
{
    WARNING,
    HYPERLINK,
}

public enum EWCGTutorialConPVRngType
{
    DAILY_T_C,         // 今日已领任务数量
    DAILY_T_RESET_T,    // 上次任务重置时间 
    SUMMON_C,           // 今日已召唤次数
    ACHIEVE_P,          // 成就进度(EM_Achievement_Index)
    SUMMON_ALL_T,       // 召唤总次数
};

/// <summary>
/// 酒馆引导条件类型
/// </summary>
public enum EWCGTutorialConSpecialType
{
    SUMMON_EMPTY,	    // 召唤石是否空闲
    NO_SUMMON_OPEN,     // 召唤石都没有解锁
    SUMMON_FULL,	    // 召唤石是否已满
    CAN_STORY,          // 可触发剧情
    CAN_GET_VIC,        // 可领取VIP奖励(任意等级)
    HAS_GET_VIC,        // 已领取VIP奖励

    HAS_GET_GRADE_D,    // 入门竞技场是否已领取奖励
    HAS_ACTIVITY,       // 是否存在活动
    DAILY_TASK_NEW,     // 是否有新的每日任务
    DAILY_TASK_REACH,   // 是否有可完成的任务
    DAILY_TASK_ACTIVE_BOX_REACH,    // 是否有可领取的活跃度箱子
    CARD_CAN_UPGRADE, // 图鉴界面的卡牌是否可以升级
    CARD_NEW_UNLOCK, // 图鉴界面的卡牌是否新解锁
    HAS_GUILD_CHECK,	// 公会有签到

    EQUITABLE_ARENA_FIGHTING,
    EQUITABLE_REWARD,	    // 大乱斗每日奖励可以获取
    C_NEW_VERSION,      // 最新版是否已领取
    FALSE,              // 永久false

    C_RECHARGE_FUNCTION,// 充值功能是否开放

    IS_IDLE,          // 角色是否空闲
}

public enum EWCGTutorialConditionType
{
    NONE,
    TUTORIAL_PLAYER_LEVEL,                  // 玩家等级--x1:玩家等级
    TUTORIAL_DONE_TUTORIAL_ID,              // 完成引导ID--x1:引导ID
    TUTORIAL_STAGE_SCENE,                   // 游戏场景--x1:场景枚举(EWCGUIStageType)
    CHANGE_NAME,                            // 修改名字--x1:是否首次修改
    UNLOCK_FUNC,                            // 新功能开启--x1:功能ID
    WIN_TIMES_REACH,                        // 达成胜利次数--x1:比赛类型(EUserRankInfo.i_Nb); x2:次数
    /// <summary>
    /// Both values are still present so later members keep their positions; P_V_RNG takes their
    /// place.
    /// </summary>
    PLAYER_PARAM,                           // @废弃  @改为P_V_RNG
    EVENT_PARAM,                            // @废弃  @改为P_V_RNG
    COLLECT_CARD_COUNT,                     // 卡牌收集--x1:收集的卡牌数量
    ACTIVITY_COUNTER,                       // 参与活动--x1:活动ID
    GROWTH_COUNTER,                         // 参与成长--x1:成长ID
    ASSIGN_DAY_OF_WEEK,                     // 日期指定--x1:周几
    ACHIEVE_COUNTER,                        // 成就完成-x1:成就ID; 
    SPECIAL,                                // 特殊类--x1:特殊类型(EWCGTutorialConSpecialType)

    /// <summary>
    /// x1 selects the mode: 0, 1 or 2.
    /// </summary>
    EQUITABLE_FREE,                                 // 大乱斗当前模式是否可选--x1:模式--0简约,1经典,2随机
    C_CAN_GET_ACT_REW,                  // 活动是否有还没领取的奖励
    P_V_RNG,                          // 今日已召唤次数
    BUF_LAYER,                        // 玩家身上有某buff的层数
    BUF_TIME,                         // 玩家身上有某buff的剩余时间/秒
    GIFT_CAN_BUY,                     // 是否可购买礼包(1可购买)
    CAN_USE_R_EFF,                    // 是否可使用引导教学
    /// <summary>
    /// The flag is inverted here: 1 means the card cannot be upgraded and 0 means it can.
    /// </summary>
    CARD_CAN_UPGRADE,                 // 图鉴界面的卡牌是否可以升级(1 不可升级,0 可升级)
    /// <summary>
    /// Also inverted: 1 means not yet unlocked and 0 means unlocked.
    /// </summary>
    CARD_NEW_UNLOCK,                  // 图鉴界面的卡牌是否新解锁(1 未解锁,0 已解锁) 
    C_LANG,                           // 判断游戏语言(英语还是中文)

    /// <summary>
    /// 0 means not yet claimed and 1 means claimed.
    /// </summary>
    C_NEW_VERSION,                    // 最新版是否已领取--(0未领取,1已领取)
    VARIA_RNG,                        // 普通变量 

    /// <summary>
    /// x1 names the screen, from 1 to 5 as listed; any other number matches none of them.
    /// </summary>
    C_IN_ACT,                        // 酒馆是否在某个界面中[1代表在礼物中，2代表在充值中，3代表在礼物领取中，4代表充值兑换中心中，5代表在武侠抽卡礼包购买中]
    CLEAR_MAIN_VIEW_T,                // 是否已清理过主界面theme


    C_PVE_LEVEL_PASSED,               //已通关的最高等级
    /// <summary>
    /// Measured in milliseconds, while BUF_TIME above counts seconds.
    /// </summary>
    SKIN_TIME,                        // 英雄皮肤剩余时效(毫秒)
    HAS_SKIN,                         // 是否拥有英雄领主皮肤(皮肤ID)
    C_PLAT,                             // 当前平台
    C_P_NAME,                           // 是否设置名字
    C_SELECT_RACE,                      // 是否选择过种族
    C_FUNC_ENABLE,                      // 对应功能是否开放
    /// <summary>
    /// Members after this line are implicitly numbered, so inserting one earlier shifts these
    /// values as well.
    /// </summary>
    C_BUY_TIMES,                        // 礼包评级购买次数
    ACTIVITY_DONE_ID_LIST,					//是否开启目标活动
    CARD_LEVEL, //引导界面的引导图鉴单位是否为1级(大于1级为false)

    ACTIVITY_CAN_JOIN,                          // 活动是否可参与(活动名字或id)
    HAS_U_ITEM_C,                               // 是否有物品id数量(itemId,number(可忽略默认1))
    VARIA_RNG_S,                                // 变量1(string类型)常用于躲避bug

}

public enum EWCGTutorialEffectDragWndType
{
    NONE,
    ARM,
    HERO,
    BUILDING,
    HERO_SKILL,
    TEAM_SKILL,
    SPECIAL_BUILD,
}

public enum EWCGTutorialEffectSpecialType
{
    NONE,
    PAUSE_GAME,                 // 暂停游戏
    RECOVERY_GAME,              // 恢复游戏
    WIN,                        // 胜利
    LOSE,                       // 失败
    GET_DAILY_VIC,              // 领取每日vip奖励
    OPEN_SUMMON,                // 开启一个召唤石
    GUILD_CHECK,                //公会进行签到
    REFRESH_DAILY_T,            // 重置活动任务
    FORCE_CLOSE_LAST_NODE,      // 强制关闭上个节点-即不播放上个节点关闭动画

    DO_UI_ROLL_BACK,            // 执行滚动栏回退
    OPEN_ALL_SUM_R,              // 开启所有召唤石

    BATTLE_WIN_CONTINUE,            // 继续胜利等待
    BATTLE_SETTLE_REWARD_TO_MAIN,   // 战斗结算页领取奖励并返回主界面

    C_CREATE_CUSTOM_BATTLE_ROOM,            // 创建自定义房间
    C_SET_TEAM_DONE,                            // 客户端设置队伍完成
    C_REFRESH_CP,                               // 刷新战力计算
    GET_VERSION_UP_REWARD,                      // 领取小版本升级奖励
    C_OPEN_RENAME,                               // 打开改名界面
    C_CANCEL_SEARCH_MATCH,                  // 取消排位匹配
    C_CHANGE_HEAD_EDGE,                  // 切换头像边框
    C_OPEN_SELECT_RACE,                   // 设置选择种族
    C_BACK_MAIN_S,                      // 返回主界面支线
    
    C_REFRESH_ACTIVITY,                      // 刷新活动状态/活动界面可以重打开领取
}

public enum EWCGTutorialEffectType
{
    NONE,
    MOVE_FOCUS,                 // 移动焦点
    SWITCH_FOCUS_IMMEDIATELY,    // 立即切换焦点(已打开的界面)
    PLAY_MUSIC,                 // 播放音乐
    SPECIAL,                    // 特殊效果
    BEGIN_DRAG,                 // 开始拖拽
    ON_DRAG,                    // 拖拽中
    DRAG_FAILURE,               // 拖拽失败
    DRAG_SUCCESS,               // 拖拽成功
    PUT_ACTOR,                  // 放下物体
    PUT_HERO,                   // 放下英雄
    PUT_BUILDING,               // 放下建筑
    PUT_ACTOR_BUILDING,           // 放下战斗单位或者建筑
    PUT_HERO_BUILDING,          // 放下英雄或者建筑
    USE_TEAM_SKILL,             // 使用队长技
    USE_HERO_SKILL,             // 施放英雄技能

    LOCK_PLAYER_OPERATION,      // 锁战斗显示
    UNLOCK_PLAYER_OPERATION,    // 解战斗显示

    MOVE_FOCUS_TO_HERO,         // 移动焦点到英雄
    PERFORM_OPERATION,          // 进行操作
    PERFORM_SHARD_OPERATION,    // 进行共享队伍操作

    PRODUCE_ACTOR,              // 生产角色
    MOVE_FOCUS_TO_OPERATION_BAR, // 移动焦点到操作栏
    MOVE_FOCUS_TO_SHARE_OPERATION_BAR,  // 移动焦点到共享操作栏
    BEGIN_DRAG_SCREEN,          //开始拖拽屏幕
    DRAG_SCREEN,                //拖拽中
    DEAG_SCREEN_END,            //拖拽结束

    CLICK_ARMS_UI,              //选中兵种ui,用于战斗界面
    SCALE_CAMERA,               //调整摄像机大小,避免引导图镜头超出范围
    CLICK_HERO_UI,               //点击英雄,用于战斗界面
    CLICK_BUILDING_UI,        //选中建造界面建筑,用于战斗界面
    CHG_UI_EXPLICIT,           //改变发光体表现,解决自选界面发光体打开后会消失的BUG
    SET_TUTORIAL_DONE,          // 设置其他引导完成
    SWITCH_STAGE_SCENE,              // 切换游戏场景
    SWITCH_STAGE_TEAM_SCENE,         // 切换游戏队伍时场景
    ENTER_PVE_LEVEL,                    // 进入PVE关卡
    USE_CARD,                           // 使用卡牌
    ENTER_CUSTOM_READY,                //进入自定义准备界面
    ENTER_CUSTOM_ROOM,              //创建自定义房间支线
    ADD_CUSTOM_ROBOT,               //添加机器人

    /// <summary>
    /// The trigger fires once with no duration and is removed as soon as that single effect is
    /// exceeded.
    /// </summary>
    SET_TRIGGER_WITH_ACTOR, //为指定actor和伤害源创建 ATK=10区域的触发器,且无持续,只生效1次,超过立即移除触发器
    BATTLE_TEAM_ADD_CARD, //战斗兵种界面添加卡牌
    OPEN_EQUIT_TYPE_DETAIL,   //打开大乱斗类型详细面板

    BEGIN_FIGHT_EQUIT_ARENA, //开始大乱斗战斗
    OPEN_MATCHING,        //打开匹配界面
    OPEN_MATCH_SUCCEED_CASUAL,        //打开匹配成功主菜单描画，测试用

    OPEN_SUMMON_GOODS_BUY, //打开召唤石购买界面
    CONFIRM_BUY_GOODS,      //点击确认购买
    OPEN_TEAM_MEMBER,    //打开队伍编辑界面
    SWITCH_SHOP_TAB,    //切换商店标签

    C_D_TASK_RECEIVE, //领取任务
    C_D_TASK_GO,      //每日任务前往
    BATTLE_DONE_ENTER,      //结算完成事件
    ENTER_DUNGEON,      //进入副本

    RELIVE_HERO,    //复活英雄

    C_BUY_GIFT, //购买限时礼包-x1:礼包ID
    C_USE_R_EFF, // 使用引导-x1:指定任务
    C_GET_ACT_REW, // 领取活动奖励-x1:指定活动名字
    C_RECEIVE_SUMMON_REWARD, //领取召唤石宝箱奖励
    C_START_SUMMON_BOOK,    //开始召唤某石
    C_OPEN_SUMMON_BOOK, //打开某召唤石详细界面-x1:召唤石id
    C_OPEN_CARD_INFO,    //打开图鉴兵种界面-x1:兵种ID
    C_OPEN_CARD_SKILL_TIP, //打开技能tip-x1:英雄卡牌ID
    C_OPEN_RESTRAIN_ATTACK, //打开卡牌克制关系界面-x1:卡牌Id 
    C_CUSTOM_ROOM_SELECT_DUNGEON, //房主选择关卡
    C_OPEN_SUMMON_BOOK_INDEX, //打开某召唤石详细界面
    C_START_SUMMON_BOOK_INDEX,    //开始召唤某石

    STOP_MUSIC, //停止音乐
    C_ENTER_PVE_CHAPTER, //进入PVE章节
    C_BATTLE_TASK_ADD_STAR,         // 场外测试增加战斗任务星星
    C_COMPLETE_BATTLE_TASK,        // 场外测试完成战斗任务
	CLICK_HERO_SKILL,	//手指点击英雄技能
	C_CLICK_TEAM_SKILL,	//手指点击队长技.
	C_DEAL_T_E_G,		//与神秘商店交易.
	C_GOTO_URL,	// 弹出网页
}

public enum EWCGTutorialNoticeRectType
{
    NONE,                   // 无
    CARD_RECT,              // 单张卡牌
    CARD_TYPE_RECT,         // 类型卡牌
    TEAM_CARD_RECT,         // 阵型牌
    MAIN_LEFT_RECT,         // 主界面左边提示(比如PVE按钮,排位按钮,匹配按钮)
    DAILY_TASK_RECT,         // 每日活动界面的任务
    SHOP_TAB_RECT,         // 商店界面的标签页
    ATLAS_CARD_RECT,         // 图鉴界面的卡牌
    PVE_LEVEL_RECT,         // Pve简易界面的关卡
    ACTOR_SCR_P,         // 具体兵的屏幕坐标
}

public enum EWCGTutorialTriggerType
{
    NONE,
    RENAME_DONE,                    // 改名完成
    MOVE_FOCUS_DONE,                // 移动焦点完成
    FAIL,                           // 失败触发
    CLOSE_SUMMON_BOOK,              // 关闭召唤界面
    BATTLE_RESULT_DONE,             // 战斗结算完成
    CUSTOM_BATTLE_READY,            // 自定义战准备状态
    SELECE_RACE_REWARD,     // 领取选择种族完成
    CLOSE_LEVEL_UP,         // 关闭升级界面
}
public enum EWCGUIQueueNodeType
{
    NONE,
    MAIN,
    ADDITION,
    SUB,
    NOTICE,   // 公告提示界面
}
public enum EWCGUIQueueStageType
{
    NONE,
    MAIN,
    BATTLE,
    PREPARE,
}
public enum EWCGUIQueueUIViewType
{
    NONE,
    MAIN,
    GUILD_INFO,
    GUILD_APP,
    GUILD_SETTING,
    GUILD_MEMBER_DETAIL,
    GUILD_DONAT_LOG,
    GUILD_DONTE_NOTICE,
    GUILD_ICON_REPLACE,
    GUILD_NATIONAL_REPLACE,
    GUILD_CHANGE_NAME,
    GUILD_CHANGE_ICON,
    GUILD_CHANGE_NATIONAL,
    GUILD_CHANGE_MANIFESTO,
}
public enum EWCGUISceneType
{
    NONE,
    EMPTY,
    BATTLE,
    CUSTOM_BATTLE,
    PVE_BATTLE,
    TEST_BATTLE,
    LOGIN,
    MAIN,
    FRIEND,
    QUALIFYING,
    REPLAY,
    SHOP,
    TEAM,
    TEAM_MEMBER,
    CARD_ATLAS,
    SDK,
    MATCH_CONFIRMED,
    LIVE,
    AUDIENCE,
    PREPARE,
    EDIT_QUICK_MESSAGE,
    RANDOM_CARDS_TEAM,
    BATTLE_RESULT,
}
public enum EWCGUIStageType
{
    NONE,
    MAIN,
    BATTLE,
    PREPARE,
}
public enum EWCGUIViewType
{
     NONE,
     DEFAULT,
     CUSTON_BATTLE_VIEWTYPE_READY,
     CUSTON_BATTLE_VIEWTYPE_SELECT,
     CUSTON_BATTLE_VIEWTYPE_ROOM_LIST,
     TEAM_MEMBER,                   // 队伍编辑器
     QUALIFYING,                    // 大乱斗模式
     PVE_BATTLE,                    // PVE界面对战
     LIVE,
     MATCH_CONFIRM,
     REPLAY,
     SDK,
     SHOP_DAILY,
     TEAM,
     LOGIN,
     TEST_BATTLE,
     FRIEND,
     EMPTY,
     BATTLE,
     CARD_ATLAS,
     BATTLE_RECORD,
     TASK,
     EMAIL,
     AUDIENCE,
     SHOP_SUMMON,                 // 召唤商店
     EQUITABLE_ARENA,                // 周常活动
     ACTIVITY,                 // 活动界面
     EDIT_QUICK_MESSAGE,
     RANDOM_CARDS_TEAM,             // 随机卡牌单位选择
     ARENA_FIGHT,           // 大乱斗进入战场的动画
     ACHIEVEMENT,           // 成就界面
     BAG,                   // 背包界面  背包
     GROW_UP,               // 成长界面  成长任务界面
     SHOP_GEM, // 宝石商店
     SHOP_GIFT,// 礼物界面
     SHOP_RECHARGE,// 充值界面
     SETTINGS, //设置界面
     SHOP_GUIDE, //光之召唤石攻略界面
     GUILD, //公会界面
     SHOP_ARENA, //竞技场商店
     WORLD_CHAT,  //世界聊天界面
     SELECT_RACE,           //种族选择图
     GIFT_ACTIVITY,           //活动礼包
     BATTLE_SETTLEMENT,           //战斗结算，服务战斗结束返回数据传入（新奖励界面）
     GO_TO_DEAL,           //打开神秘交易跳转
     PREFAB_SHOW,           //预览界面
     PREFAB_CARD,           //预览cardItem
     PVE_CHPATER,           //PVE章节界面
}
public enum EWCGUnitType
{
    NONE,
    ACTOR,
    BUILDING,
    /// <summary>
    /// Members carry no explicit numbers, so any stored or transmitted value depends on this exact
    /// order.
    /// </summary>
    MAIN_CITY,
    MINE,
    BROKEN_MINE,
    RACE_UNIT,
    ACTOR_CND,
    HERO_CND,
    PRE_MOB,
}
public enum EWCGUnlockType
{
    NONE,                // NONE无图标无遮罩
    LOCK,                // 遮罩，有图标，不可点击
    SHOW_LOCK,           // 遮罩，有背景隐去/加灰的图标，不可点击
    FIRST_UNLOCK,        // 遮罩，有背景变色/发光的图标(待设计)，可点击
    UNLOCK,              // 不遮罩，正常颜色图标，可点击
    FIRST_UNLOCK_UNCLICK // 遮罩，有背景变色的图标，不可点击
}
public enum EWCGUserClientState
{
    NONE,
    IDLE,
    BATTLE_LOADING,//战斗加载中
    BATTLE_LOAD_DONE,//战斗加载完成
    BATTLE,
    BATTLE_END,
    TEAMING,
    SEARCHING,
    CONFIRMING,
    OB_STATE,
    CHECK_READY,
    PVE,
}
/// <summary>
/// Has no NONE member, and IDLE is the 0 default; EWCGUserClientState starts at NONE, so the same
/// names have different numbers in the two enums and cannot be cast directly.
/// </summary>
public enum EWCGUserState
{
    IDLE,//空闲中
    TEAMING,//组队中
    SEARCHING,//匹配中
    CONFIRMING,//确认匹配中
    BATTLE,
    OB_STATE,
    CHECK_READY,//验证加入队伍资格
    PVE,//PVE游戏中
}
public enum EWCGUserTeamState
{
    IDLE,
    MATCHING_TEAM, //组队中
    CUSTOM_TEAMING,//自定义组队中
}
public enum EWCGValueModifier
{
    EXP_WEEK_LIMIT,
    SLIVER_WEEK_LIMIT,
    ACTIVE_SCORE_WEEK_LIMIT,
    GUILD_BONUS,
}
public enum EWCGValueType
{
    NONE,
    /// <summary>
    /// Comment numbers here are off by one from the actual values: NONE is 0, LEVEL is 1 and HP is 2.
    /// </summary>
    LEVEL,          // 0级    
    HP,             // 1生命
    SP,             // 法力	
    HP_PER,         // 生命百分比
    SP_PER,         // 法力百分比
    MAX_HP,         // 当前上限生命
    MAX_SP,         // 当前上限法力
    ATTACK,         // 攻击	

    POW,            //智力，法强

    ARMOR,          // 物理护甲

    MAGIC_ARMOR,    // 魔法抵抗

    MOVE_SPEED,     // 移速
    RADIUS,         // 大小
    POS_X,          // X轴位置
    POS_Z,          // Z轴位置
    MODEL_SCALE,    // 模型缩放
    FORWARD_X,      // X轴向量
    FORWARD_Z,      // Z轴向量

    WEIGHT,         // 重量

    DISTANCE_WITH_OWNER,    // 距离拥有者（召唤单位为主人，建筑单位无主人则为主城）

    /// <summary>
    /// Runs from 0 to 100, so 50 means half produced.
    /// </summary>
    PRODUCE_TIME,   // 生产进度条从0~100

    PATROL_RADIUS,	// 巡逻半径（保持在此半径内）

    DISTANCE_WITH_BIRTH,  // 距离出生地（用于巡逻做折返判断）

    ATTACK_DISTANCE, // 攻击范围

    PC_CITY_LVL, //  主城等级

    SID,        //服务器序号
    COST_POPULATION,  //消耗人口
}

public enum EWCGVariableCalType
{
    NONE,
    ADD,
    SUB,
    MUL,
    DIV,
    MAX,
    MIN,
}

public enum EWCGVariableType
{
    NONE,
    NUM,
    PRO,
    VALUE,
    BUF_STACK,
    BUF_TYPE_STACK,
    /// <summary>
    /// Counted in frames, not seconds.
    /// </summary>
    SPECIAL,    //特殊变量(目前为时间:单位帧)
    TEAM_PRO,   // 队伍玩家属性
    TEAM_VALUE,   // 队伍玩家取值
    COST,       // 消耗值
    RND,        // 随机数
    AI_VALUE,    // AI的VALUE取值
    SPE_GROUP_PRO, // 特殊组属性
    SPE_GROUP_VALUE, // 特殊组取值
    SPE_GROUP_RES, //特殊组资源(特殊组的建筑数)
    CAMP_PRO, // 阵营玩家属性
    CAMP_RES, //阵营资源(阵营的玩家数)
    VAR_VALUE,// 取变量的值
    OWNER_V,// 所属者(卡牌)取值
    ACTOR_VALUE,//兵类取值
    SP_ACTOR_VALUE,//特定兵取值
    BATTLE_VALUE,//战场取值
    PLAYER_PARAM,//玩家数据取值
}

public enum EWCGWildAudioType
{
    BG_MUSIC,         // 背景音乐
    NORMAL_MUSIC,     // 普通音乐
}

public enum EWCGWndType
{
    NONE,
    TECHNOLOGY,
    BATTLE_MENU,
    GOLD,
    POPULATION,
    MINIMAP_NOOP,
    MINIMAP_OP,
    SCORE,
    PLAYER_SKILL,
    CARD,
    OPERATION,
    HERO_OPERATION,
    AUTO_ADD_MAN,
    TECHNOLOGY_UI,
    BATTLE_MENU_UI,
    POPULATION_TIP,
    OPERATION_PROGRESS_CLOSTBTN,
    BATTLE_PLAYER_DETAIL,
    BATTLE_PLAYER_DETAIL_UI,
    ROUGH,                          // 木材
    BATTLE_CARD_NUM,
    PRODUCE_MINUS,
    HERO_BAR,
    BATTLE_TASK,
    EXPRESSION,
    BUILDING_GRID,
    ARM_GRID,
    SPECIAL_GRID,
    QUICK_COMMUNICATION,
    BATTLE_TASK_GOAL,
    CREATE_BUILD_OP_PVE_SHOW,
}

/// <summary>
/// 精彩战况Tab页
/// </summary>
public enum EWCGWonderfulTab
{
    BATTLE_RECORD,
    LIVE,
}

/// <summary>
/// 好友邀请界面的状态
/// </summary>
public enum EWcgFriendInviteViewType
{
    FriendInviteView_Close,		// 界面关闭
    FriendInviteView_Open,		// 打开界面
    /// <summary>
    /// The Show member stands for the hidden state, even though its name suggests otherwise.
    /// </summary>
    FriendInviteView_Show,		// 界面为隐藏状态
}


public enum WCGCardItemState
{
    NOT_UNLOCK,
    UNLOCK_NOT_CARD_UP,
    ON_CARD_UP
}


public enum WCGEmailState
{
    NONE,       //无
    UNREAD,     //未读
    READ,       //已读
}

public enum WCGUICardDetailTabEnum
{
    NONE,
    ACTOR,
    BUILDING,
}



public enum GuildPlayerLevelAnimType
{
    FADE_IN,
    FADE_OUT,
}

public enum EWCGVoiceInputChannel
{
    NONE,
    FRIEND,     //好友
    GUILD,      //公会
    WORLD,      //国际
}

public enum WCGEFadeAnimType
{
	FADE_IN,
	FADE_OUT,
	FADE_IN_FADE_OUT,
}

public enum WCGResourceSourcesType
{
	COLLECT,			//采集
	COLLECT_SHARE,			//分享采集
	ADD_RES,		//添加资源
}

public enum WCGSurrenderState
{
    NONE,               //无
    SURRENDERING,       //投降中
    SURRENDER_DONE,     //投降完成
}


/// <summary>
/// Explicitly numbered 0 to 3, the same as WCGPVEChaperState, so the two can be compared by number
/// (NEWEST has no chapter twin).
/// </summary>
public enum WCGPVEFightLevelState
{
    NONE = 0,
    PASS = 1,       //通过
    CHALLENGE = 2,  //挑战
    LOCK = 3,       //锁定
    NEWEST = 4,     //最新
}

public enum SelectMode
{
    NONE,
    HERO,       //选择英雄
    CONDTION,   //选择条件
}

public enum WCGPVEChaperState
{
    NONE = 0,
    PASS = 1,       //通过
    CHALLENGE = 2,  //挑战
    LOCK = 3,       //锁定
}

public enum TutorialMoveMaskElementType
{
    TOP,
    BOTTOM,
    LEFT,
    RIGHT,
    MID,
}

public enum UEWCGUISceneLoginViewEnum
{
    DEFAULT,                // 界面默认
    ACCOUNT_SELECT,         // 选择游戏账户登录
    INPUT_ACCOUNT,          // 输入账号
    LOGINING,               // 正在登录
    SDK_INIT,               // 初始化SDK
    SDK_LOGIN,              // 进行SDK的登录
    LOGINSUC,               // 登录SDK成功
}

public enum LogoLayout
{
    NONE,
    LEFT_TOP,//界面左上角
    RIGHT_TOP,//界面右上角
    LEFT_BOTTOM,//界面左下角
    RIGHT_BOTTOM,//界面右下角
}   

/// <summary>
/// The contract between the game and the platform login and payment kit; each call reports back
/// asynchronously through its callback.
/// </summary>
public interface WCGPCSDKGameAccessInterface
{
    /// <summary>
    /// 初始化操作
    /// </summary>
    void awake();

    void onStart();

    /// <summary>
    /// 初始化SDK
    /// </summary>
    void initSDK(System.Action<EWCGPCSDKCallBackType, string> _callback);

    /// <summary>
    /// 更新SDK
    /// </summary>
    void updateSDK(System.Action<EWCGPCSDKCallBackType, string> _callback);

    /// <summary>
    /// 获取游戏SDK中的初始化配置
    /// </summary>
    void getSDKConfig(System.Action<EWCGPCSDKCallBackType, WCGPCSDKConfigObj> _callback);

    /// <summary>
    /// 退出游戏
    /// </summary>
    void exitGame(System.Action<EWCGPCSDKCallBackType, string> _callback);

    /// <summary>
    /// 登录SDK
    /// </summary>
    /// <param name="_loginType">登录方式</param>
    /// <param name="_isAutoLogin">是否自动登录</param>
    /// <param name="_callback">登录回调</param>
    void login(EWCGAppLoginPlatformType _loginType, bool _isAutoLogin, System.Action<EWCGPCSDKCallBackType,EWCGPHPLoginOperationType, string,string, bool> _callback);

    /// <summary>
    /// 针对于手机平台得进行游戏平台登录返回信息的处理
    /// </summary>
    /// <param name="_loginType">第三方登录方式</param>
    /// <param name="_callbackType">登录回调类型</param>
    /// <param name="_phpLogindata">登录回调数据</param>
    void onPHPLoginCallBack(EWCGAppLoginPlatformType _loginType, EWCGPHPLoginVerifyCallBackType _callbackType, PHPLoginCallBackData _phpLogindata);

    /// <summary>
    /// 点击了SDK中的某个功能页
    /// </summary>
    /// <param name="_clickIndex">点击索引</param>
    /// <param name="_callback">点击回调</param>
    void clickUserCenterBtn(int _clickIndex, System.Action<EWCGPCSDKCallBackType, string> _callback);


    /// <summary>
    /// 提交得物品订单号直接返回交易订单号
    /// </summary>
    void getGameOrderIdBySDKExtData(WCGPHPGameDataObjectByOrderIdPostData _gameData, System.Action<EWCGPCSDKCallBackType, string, WCGPHPGetGameOrderIdBySDKExtData> _callback);

    /// <summary>
    /// 玩家充值
    /// </summary>
    /// <param name="_gamePayData">游戏数据</param>
    /// <param name="_callback">内购回调</param>
    void pay(WCGPCGameDataObjectBySDKPay _gamePayData, System.Action<EWCGPCSDKCallBackType, string> _callback);


    /// <summary>
    /// 针对于手机SDK中得某个功能服务界面进行单独调用并显示
    /// </summary>
    void openSDKRechargeInterface(WCGPCGameDataObjectByOpenSDKRechargeInterface _gameData, System.Action<EWCGPCSDKCallBackType, string> _callback);

    /// <summary>
    /// 游戏事件
    /// </summary>
    void gameEvent(WCGPCGameDataObjectByADData _gameADData, System.Action<EWCGPCSDKCallBackType, string> _callback);
}

public interface WCGSDKAccessInterface
{
    /// <summary>
    /// The kit calls back into the game through this method with a single JSON string, which the
    /// game then parses.
    /// </summary>
    void connectUnityToSDK(string _jsonStr);
}

public enum UniWebViewTransitionEdge
{
    None,
    Top,
    Left,
    Bottom,
    Right
}

public enum UniWebViewToolbarPosition
{
    Top,
    Bottom
}
