/// <summary>
/// The numbers in the existing comments match the implicit values. New states go at the end to keep
/// 0 to 5 stable.
/// </summary>
public enum EWCGGuildDonateReqState
{
	//0:无状态
	NONE, 
	//1:可以贡献
	CAN_DONATE,
	//2:帮会财富不足
	NOT_ENOUGH_DONATE_POINT,
	//3:卡牌个数不足
	NOT_ENOUGH_CARD,
	//4:条件：品质个数限制
	NOT_ENOUGH_QUALITY_COUNT,
	//5:条件：玩家等级限制
	NOT_ENOUGH_MIN_LEVEL
}

/// <summary>
/// The numbers in the existing comments match the implicit values, 0 to 5.
/// </summary>
public enum EWCGGuildInfoAddWnd
{
	//0:无
	NONE, 
	//1:设置公会信息
	SETTING, 
	//2:设置申请条件
	APPLY, 
	//3:选择捐献卡牌
	DONATE_SELECT_CARD, 
	//4:捐献须知
	DONATE_NOTICE, 
	//5:公会捐献
	DONATE_LOG
}

public enum EWCGGuildInfoTab
{
	//0:聊天
	CHAT, 
	//1:成员管理
	MEMBER, 
	//2:商店
	SHOP, 
	//3:捐献
	DONATE
}

/// <summary>
/// These values are explicit because the server stores the join rule as a number.
/// </summary>
public enum EWCGGuildJoinLimit
{
	//申请公会无限制
	NONE = 0,
	//申请公会需要审核
	REVIEW = 1,
	//拒绝申请公会
	REFUSE = 2,
}

/// <summary>
/// The gap between 1 and 10 is deliberate, so any new post must use a value that is still free in
/// the server tables.
/// </summary>
public enum EWCGGuildPost
{
	//无职称
	NONE = 0,
	//总把控人
	MASTER = 1,
	//一般成员
	MEMBER = 10,
}

/// <summary>
/// The tab indices 0 to 2 are explicit, so adding a tab means choosing the next number.
/// </summary>
public enum EWCGGuildTabView
{
	//加入公会
	JOIN_GUILD = 0,
	//创建公会
	CREATE_GUILD = 1,
	//搜索公会
	SEARCH_GUILD = 2
}

public enum EWCGHandleType
{
	//添加生产
	ADD_PRODUCE,
	//删除生产
	DEL_PRODUCE,
	//创建新的卡牌
	CREATE_UNIT,
}

/// <summary>
/// NONE is 0, so CHANGE_HEAD is 1 and CHANGE_ICON_BGK is 2.
/// </summary>
public enum EWCGHeadTab
{
	NONE,
	//头像
	CHANGE_HEAD,
	//头像框
	CHANGE_ICON_BGK
}

/// <summary>
/// The order follows a hero's lifecycle. Values 0 to 5 match the numbers in the existing comments.
/// </summary>
public enum EWCGHeroState
{
	//0:默认
	NONE,
	//1:可出征
	CAN_DISPATCH,
	//2:出征状态
	DISPATCHED,
	//3:死亡
	DEATH,
	//4:已死，重生中
	RELIVE_ING,
	//5:回收中
	RECYCLE_ING
}

// 受击效果材质物理类型
public enum EWCGHitMaterialType
{
	// 无任何材质效果
	NONE = 0,
	// 重木材质受击
	WOOD_HEAVY = 1,
	// 重金属材质受击
	METAL_HEAVY = 2,
	// 重石质受击
	STONE_HEAVY = 3,
	// 重肉质受击
	BODY_HEAVY = 4,
	// 重金属利器材质受击
	METALBLADE_HEAVY = 5,
	// 轻木材质受击
	WOOD_LIGHT = 6,
	// 轻金属材质受击
	METAL_LIGHT = 7,
	// 轻石质受击
	STONE_LIGHT = 8,
	// 轻肉质受击
	BODY_LIGHT = 9,
	// 轻金属利器材质受击
	METALBLADE_LIGHT = 10,
	// 弓箭材质受击–轻
	BOW_LIGHT = 11,
	// 弓箭材质受击–重
	BOW_HEAVY = 12,
	// 魔法材质受击–轻
	MAGIC_LIGHT = 13,
	// 魔法材质受击–重
	MAGIC_HEAVY = 14,
	// 利爪材质受击–轻
	CLAW_LIGHT = 15,
	// 利爪材质受击–重
	CLAW_HEAVY = 16
}

/// <summary>
/// NONE = 0 stands for the default mainland display. Regions are grouped by hundreds, with 100s for
/// Asia, 200s for the Americas and Oceania, and 300s for Europe.
/// </summary>
public enum EWCGIOSCountryCode
{
	//默认（界面显示：中文（大陆））
	NONE = 0,
	/// <summary>
	/// New regions take the next free number in their hundred, such as 108, so that existing codes
	/// keep their values.
	/// </summary>
	COUNTRYCODE_CN	= 100,	//中国 - 简体中文（界面显示：中文（大陆））
	COUNTRYCODE_HK	= 101,	//中国香港 - 繁体中文HK（界面显示：中文（香港））
	COUNTRYCODE_MO	= 102,	//中国澳门 - 繁体中文（界面显示：中文（港澳台））
	COUNTRYCODE_TW	= 103,	//中国台湾 - 繁体中文（界面显示：中文（港澳台））
	COUNTRYCODE_JP	= 104,	//日本 日语（界面显示：日本語（日本））
	COUNTRYCODE_KR	= 105,	//韩国 - 朝鲜语（界面显示：한국어（대한민국））
	COUNTRYCODE_SEA	= 106,	//东南亚 - 英语SEA（界面显示：English）
	COUNTRYCODE_US	= 200,	//美国 英语（界面显示：English）
	COUNTRYCODE_AU	= 201,	//澳大利亚 - 英语（界面显示：English）
	COUNTRYCODE_TR	= 300,	//土耳其 - 土耳其语（界面显示：Türkçe (Türkiye)）
	COUNTRYCODE_RU	= 301,	//俄罗斯 - 俄语（界面显示：Русский language (Россия)）
	COUNTRYCODE_GB	= 302,	//英国 - 英语（界面显示：English）
	COUNTRYCODE_FR	= 303,	//法国 - 法语（界面显示：Français (France)）
	COUNTRYCODE_PT	= 304,	//葡萄牙 - 葡萄牙语PT（界面显示：Português (Portugal)）
	COUNTRYCODE_ES	= 305,	//西班牙 - 西班牙语（界面显示：Español (España)）
	COUNTRYCODE_IT	= 306,	//意大利 - 意大利语（界面显示：Italiano (Italia)）
	COUNTRYCODE_DE	= 307,	//德国 - 德语（界面显示：Deutsch (Deutschland)）
}

/// <summary>
/// NONE comes last, so its value is 3. FRIEND is 0, which means a zero-initialised field reads as
/// FRIEND, not NONE.
/// </summary>
public enum EWCGInviteFriendType
{
	//好友
	FRIEND,
	//公会
	GUILD,
	//最近游戏
	RECENT_GAME,
	//实际上只起初始化作用
	NONE,
}

/// <summary>
/// The values are explicit and run without gaps from 0 to 19. A new item type takes 20.
/// </summary>
public enum EWCGItemType
{
	//未定义
	NONE = 0,
	//货币 1
	CURRENCY = 1,
	//卡牌
	CARD = 2,
	//卡牌碎片
	CARD_CHIP = 3,
	//符文碎片
	RUNE_CHIP = 4,
	//道具
	BAG_ITEM = 5,
	//卡牌宝箱
	DRAW_CARD = 6,
	//其他
	OTHER = 7,
	//其他:脸的
	ICON = 8,
	//公会经验
	GUILD_EXP = 9,
	//战斗中临时道具
	BUFF = 10,
	//充值商品
	PHP_GOOD = 11,
	//召唤卡
	SUMMON = 12,
	//召唤商店
	SUMMON_BOOK = 13,
	//商店代币
	SERVER_GOODS = 14,
	//其他:脸的头像框
	ICON_BGK = 15,
	//服务器生成的物品
	SERVER_EFFECT = 16,
	//服务器生成的物品
	REMOTE_EFFECT = 17,
	//皮肤
	SKIN = 18,
	//申购 人民币
	RECHARGE_RMB = 19
}

public enum EWCGItemUseType
{
	//没用
	NONE,
	//选择
	CHOOSE,
	//领取
	REWARD
}

public enum EWCGJudgeChar
{
	//无
	NONE,
	//与
	AND,
	//或
	OR
}

/// <summary>
/// The list order sets the client type numbers. The whitelist variants were appended so that
/// earlier values stay the same.
/// </summary>
public enum EWCGLSGameClientType
{
	//无
	NONE,
	//游戏客户端_正式版
	USER,
	//游戏客户端_带验证码_正式
	USER_CHECK_CODE,
	//游客客户端
	VISITORS,
	//高级客户端 默认不会升级
	CHEAT,
	//游戏客户端_正式_升级固定使用
	USER_W_LIST,
	//游戏客户端_带验证码_正式_升级固定使用
	USER_CHECK_CODE_W_LIST
}

/// <summary>
/// EN_US is 1, not 0, because NONE holds 0.
/// </summary>
public enum EWCGLanguage
{
	//无
	NONE,
	// 英语（默认语言）
	EN_US,
	// 中文（简体）
	ZH_CN,
	// 中文（繁体）
	ZH_TW,
	// 俄语
	RU_RU,
	// 韩语
	KO_KR,
	// 日语
	JA_JP,
	// 阿拉伯语
	AR_AR,
	// 土耳其语
	TR_TR,
	// 德语
	DE_DE,
	// 法语
	FR_FR,
	// 西班牙语
	ES_ES,
	// 葡萄牙语
	PT_PT,
	// 意大利语
	IT_IT,
}

// ////////////////////////////////////////////////
// 游戏场景 Layer 取值域 [0-31]
// 越大优先级排序约靠里
// 程序控制层   20-31
// 策划控制层    9-19
// 默认层        0-8
// ////////////////////////////////////////////////
public enum EWCGLayer
{
	// 默认层
	DEFAULT = 0,
	// 用于透明特效
	TRANSPARENT_FX = 1,
	// 不会阻止射线碰撞的物体可以使用这一层，内置物理碰撞模块默认会略过此层
	IGNORE_RAYCAST = 2,
	/// <summary>
	/// The numeric values are Unity layer indices, so they must stay within 0 to 31. A layer mask
	/// is 1 shifted left by the value, so GAME_UNIT (11) gives a mask of 2048 and
	/// GAME_FIELD_OF_VIEW (30) gives 1073741824.
	/// </summary>
	LAYER_3 = 3,
	// 水
	WATER = 4,
	// UI层
	UI = 5,
	LAYER_6 = 6,
	LAYER_7 = 7,
	LAYER_8 = 8,
	LAYER_9 = 9,
	// 场景触发器 相关操作时使用射线碰撞检测
	GO_TRIGGER = 10,
	// 游戏单位基础层 主要用于射线碰撞检测使用
	GAME_UNIT = 11,
	// 用于处理单位投影层
	GAME_UNIT_SHADOW = 12,
	// 用于拾取可选动作角色的射线碰撞层
	GAME_ACTOR = 13,
	// 游戏场景空节点层
	GAME_SCENE = 14,
	LAYER_15 = 15,
	LAYER_16 = 16,
	LAYER_17 = 17,
	LAYER_18 = 18,
	LAYER_19 = 19,
	// 游戏忽略射线碰撞层 一般用于丢弃射线碰撞检测
	GAME_IGNORE_LAYER = 20,
	/// <summary>
	/// Index 20 and above belong to the range the header reserves for program control.
	/// </summary>
	LAYER_21 = 21,
	LAYER_22 = 22,
	// 此层单位是游戏中的视野单位 （玩家使用的视野)
	LAYER_23 = 23,
	LAYER_24 = 24,
	LAYER_25 = 25,
	LAYER_26 = 26,
	LAYER_27 = 27,
	LAYER_28 = 28,
	LAYER_29 = 29,
	// 此层单位是游戏中的视野单位 （游戏内部控制的视野层）
	GAME_FIELD_OF_VIEW = 30,
	/// <summary>
	/// Index 31 is the highest layer Unity allows. Its mask is the sign bit of a 32-bit int.
	/// </summary>
	LAYER_31 = 31,
}

public enum EWCGLiveCompetitionType
{
	// 默认无竞猜
	NONE = 0,
	// 1V1 竞猜
	ONE_TO_ONE = 1,
	// 2V2 竞猜
	TWO_TO_TWO = 2,
	// 3V3 竞猜
	THREE_TO_THREE = 3,
}
/// <summary>
/// ALL is only for reading the table. The real push kinds start at ACTIVITY_OPEN = 2.
/// </summary>
public enum EWCGLocalPushContentType
{
	//未设置的枚举
	NONE,
	//用于显示全部推送 读表专用型
	ALL,
	//活动开启
	ACTIVITY_OPEN,
	//活动结束
	ACTIVITY_OVER,
	//限时招募开始
	SUMMON_WAIT_OPEN,
	//限时招募：戒律之力解锁
	SUMMON_WAIT_UNLCOK,
	//排位时间收获
	SEASON_OVER,
	//进入新赛季 
	SEASON_NEW,
	//商店刷新
	DAILY_SHOP_REFRESH,
	//公会贡献被采集，快去收获吧
	GUILD_DONATE,
	//每日任务推送
	DAILY_TASK
}

public enum EWCGLocalPushTimeType
{
	//固定时间
	FIXED,
	//倒计时
	DYNAMIC,
	//服务器时间
	SERVER,
	NO_NEED_TIME,
}

//锁定的功能类型
public enum EWCGLockFuncType
{
    // 未定义
    NONE,
    // 主界面：卡牌
    CARD,
    // 主界面：好友
    FRIEND,
    // 主界面：战绩
    BATTLE_RECORD,
    // 主界面：录像
    VIDEO,
    // 主界面：商店
    SHOP,
    // 主界面：每日任务
    DAILY_TASK,
    // 玩家模式：大乱斗（背包系统）
    PVE,
    // 玩家模式：1V1
    CUSTOM_1V1,
    // 玩家模式：排位（1V1）
    QUALIFYING_1V1,
    // 玩家模式：排位（2V2）
    QUALIFYING_2V2,
    // 玩家模式：排位（3V3）
    QUALIFYING_3V3,
    // 英雄榜全部功能
    HERO,
    // 妖灵屋全部功能
    HOUSE,
    // 更改魔洞位置
    MINIMAP,
    // 野怪功能
    WILD_MONSTER,
    // npc据点挑战功能
    STRONG_HOLD,
    // 科技功能
    TECHNOLOGY,
    // 争夺点
    POINT_TOWER,
    // 卡牌升阶
    CARD_UP,
    // 铁匠铺lv2
    BASE_LV2,
    // 铁匠铺lv3
    BASE_LV3,
    // 法师塔lv2
    MAGIC_SPY,
    // 侦查
    WAR_FOG,
    // 魔法家园
    MAGIC_HOME,
    // 玩家模式：2V2
    CUSTOM_2V2,
    // 公会
    GUILD,
    // 卡牌宝箱
    CARD_CHEST,
    // 玩家模式：战裔之斗
    EQUITABLE_ARENA,
    //活动
    ACTIVITY,
    // 玩家模式：休闲赛1V1
    CASUAL_1V1,
    // 玩家模式：休闲赛2V2
    CASUAL_2V2,
    // 玩家模式：休闲赛3V3
    CASUAL_3V3,
    // 成就
    ACHIEVEMENT,
    // 魔法聚合阵
    MAGIC_CONVERGE,
    // 盟友视野
    MAGIC_GATHER,
    //土豪
    GROWTH,
    //背包
    BAG,
    //首胜奖励
    FIRST_WIN,
    //每日快战
    DAILY_BATTLE,
}

/// <summary>
/// The implicit values are 0, 1 and 2, in order of severity.
/// </summary>
public enum EWCGLogType
{
	LOG,
	WARNING,
	ERROR
}

/// <summary>
/// The order runs CREEPS_1 = 0 through CREEPS_6 = 5. Tables that refer to these colours depend on
/// this order.
/// </summary>
public enum EWCGMapCreeps
{
	CREEPS_1,//蓝
	CREEPS_2,//紫
	CREEPS_3,//橙
	CREEPS_4,//银
	CREEPS_5,//金
	CREEPS_6,//彩
}
//小地图标记
public enum EWCGMapRemark
{
	NONE,
	//进攻
	SCALE,
	//攻击
	ATTACK,
	//防御
	DEFENSE,
	//撤退
	GOBACK
}

/// <summary>
/// Each group of three covers 1V1 to 3V3, so LABER_1VS1 is 1 and EQUITABALE_1VS1 is 4.
/// </summary>
public enum EWCGMatchingType
{
	//这他喵不是匹配
	NONE,
	//劳动赛1V1
	LABER_1VS1,
	//劳动赛2V2
	LABER_2VS2,
	//劳动赛3V3
	LABER_3VS3,
	//战裔之斗1V1
	EQUITABALE_1VS1,
	//战裔之斗2V2
	EQUITABALE_2VS2,
	//战裔之斗3V3
	EQUITABALE_3VS3,
}

/// <summary>
/// The explicit numbers split the codes into phase bands. Launch uses 1000 to 1999, login 2000 to
/// 2999, payment 3000 to 3999, game functions 4000 to 4999 and version 5000 to 5999. Each band's
/// start and end members mark its edges.
/// </summary>
public enum EWCGMivitoPHPEventIndex
{
	//   #define MIVITOPHPEVENT_LAUNCH_START      1000 （启动阶段开始）
	NONE,
	MIVITOPHPEVENT_LAUNCH_START = 1000,
	LAUNCH = 1001,
	PERMESSIONS_SUC = 1002,
	REFUSE_PERMISSIONS = 1003,
	DOWNLOAD_PHPCONFIG_BEGIN = 1004,
	DOWNLOAD_PHPCONFIG_SUC = 1005,
	GETDATA_START_GAME_BEFORE_NOTICE = 1006,
	GETDATA_END_GAME_BEFORE_NOTICE = 1007,
	NO_GAME_BEFORE_NOTICE_STARTLOGIN = 1008,
	ENTERSCENE_GAME_BEFORE_NOTICE = 1009,
	QUITSCENE_GAME_BEFORE_NOTICE = 1010,
	GETSDK_CONFIG_START = 1011,
	READ_DEVICE_INFO_SUC = 1012,
	READ_SDK_REFDATA_SUC = 1013,
	INIT_SDK_SUC = 1014,
	UPDATE_SDK_SUC = 1015,
	UPDATE_GAMERES_AREAPLATRES_BEGIN = 1016,
	UPDATE_GAMERES_ALLRESCORE_BEGIN = 1017,
	UPDATE_GAMERES_SUC = 1018,
	DECOMPRESSION_GAMERES_BEGIN = 1019,
	DECOMPRESSION_GAMERES_SUC = 1020,
	V2_AREA_RES_UPDATE_PROCESS_10 = 1021,
	V2_AREA_RES_UPDATE_DONE = 1022,
	V2_GAME_RES_UPDATE_PROCESS_10 = 1023,
	V2_GAME_RES_UPDATE_DONE = 1024,
	PERMESSIONS_START = 1025,
	PERMESSIONS_FAIL = 1026,
	READ_DEVICE_INFO_FAIL = 1027,
	READ_SDK_REFDATA_START = 1028,
	INIT_SDK_START = 1029,
	UPDATE_SDK_START = 1030,
	INIT_SDK_FAIL = 1031,

	//	#define MIVITOPHPEVENT_LAUNCH_END        1999（启动阶段结束）
	MIVITOPHPEVENT_LAUNCH_END = 1999,

	//	#define MIVITOPHPEVENT_LOGIN_START       2000 (登录阶段开始)
	MIVITOPHPEVENT_LOGIN_START = 2000,
	SDKLOGIN_BEGIN = 2001,
	SDKLOGIN_CALLBACK_SUC = 2002,
	PHPLOGIN_SIGN_SUC = 2003,
	SDKLOGIN_SUC = 2004,
	LOGIN_GAMESERVER_SUC = 2005,
	GAME_AUTO_LOGIN = 2006,
	GAME_LOGIN = 2007,

	//	#define MIVITOPHPEVENT_LOGIN_END         2999，（登录阶段结束）
	MIVITOPHPEVENT_LOGIN_END = 2999,

	//	#define MIVITOPHPEVENT_PAY_START         3000 （付款阶段开始）
	MIVITOPHPEVENT_PAY_START = 3000,
	GET_PHP_ORDER_ID_START = 3001,
	GET_PHP_ORDER_ID_SUC = 3002,
	GET_PHP_ORDER_ID_FAIL = 3003,
	NO_HAVE_PHP_ORDER_ID = 3004,
	SDKPAY_BEGIN = 3005,
	SDKPAY_SUC = 3006,
	SDKPAY_FAIL = 3007,
	PURCHASED = 3008,
	
	//	#define MIVITOPHPEVENT_PAY_END           3999 （付款阶段结束）
	MIVITOPHPEVENT_PAY_END = 3999,

	//	#define MIVITOPHPEVENT_GAME_FUNCTION_START    4000 （游戏功能开始）
	MIVITOPHPEVENT_GAME_FUNCTION_START = 4000,
	/// <summary>
	/// These numbers count up from the band start at 4000 without gaps. The member names are kept
	/// exactly as they are written, because the numeric value is what gets reported.
	/// </summary>
	RESET_NAME_SUC      = 4001,   //起名
	GUIDE_FINISH        = 4002,    //战术课
	Frist_Match         = 4003,    //第一次匹配的情况
	Four_Match          = 4004,    //第一次完成4局全体匹配
	UPDATE_LEVEL        = 4005,    //升级
	CREATEROLE          = 4006,    //第一次创角

	//	#define MIVITOPHPEVENT_GAME_FUNCTION_END      4999 （游戏功能结束）
	MIVITOPHPEVENT_GAME_FUNCTION_END = 4999,

	//	#define MIVITOPHPEVENT_VERSION_FUNCTION_START   5000 （版本问题开始）
	MIVITOPHPEVENT_VERSION_START         = 5000,
	/// <summary>
	/// The leading underscores are part of the names. Only the values 5001 to 5003 identify these
	/// events.
	/// </summary>
	_AP_AUTO_EX_INIT                        = 5001,//体验服自动初始化
	_AUTO_EX_ENTER_LOADING_SC               = 5002,//体验服自动进入游戏
	_SHOW_RES_UPATE_WND                     = 5003,//资源更新界面  

	//	#define MIVITOPHPEVENT_VERSION_FUNCTION_END    5999 （版本问题结束）
	MIVITOPHPEVENT_VERSION_END           = 5999
}

/// <summary>
/// CREEPS_1 here has the value 13, while the CREEPS_1 in EWCGMapCreeps has the value 0. The two
/// enums cannot be cast directly from one to the other.
/// </summary>
public enum EWCGMiniMapIconType
{
	NONE,
	UNIT,
	HERO,
	//最小建筑物
	BUILDING_MINI,
	//小型建筑物
	BUILDING_MID,
	//大型建筑物
	BUILDING_BIG,
	STRONGHOLD,
	CREEPS,
	MINERALBUILDING,
	CITY,
	//箭塔
	TOWER_BUILDING,
	//主水晶
	HEROBUILDING,

	//路障
	ROUGH_FACTORY,
	/// <summary>
	/// Adding a member above this one shifts all six creep icons.
	/// </summary>
	CREEPS_1,
	CREEPS_2,
	CREEPS_3,
	CREEPS_4,
	CREEPS_5,
	CREEPS_6,
}

public enum EWCGMiniMapNoticeType
{
	//建筑建造完成后发出提示
	BUILDINGDONE,

	//怪物出现给出提示
	MONSTERSHOW,

	// 资源获得提示。(适用getter生成时的闪烁)
	POINTGET,
	//建筑升级
	BUILDINGUPGRADE,
	MINERGET,
	MINERDONE,
	FAMERDONE,
	HEROBUILDINGDONE,
	HERODEATH_ALLY,
	HERODEATH_ENEMY,
	//野怪
	MONSTERSHOW_MINI,
	//野怪
	MONSTERSHOW_MID,
	//野怪
	MONSTERSHOW_BIG,
	//英雄出生
	HEROBIRTH,
}

public enum EWCGModelType
{
	NONE,
	MODEL_2D,
	MODEL_3D,
	MODEL_CARTOON,
}

public enum EWCGMoveType
{
	NONE,
	//地面单元
	GROUND,
	//飞行单元
	FLY,
}

public enum EWCGNoticeClientType
{
	NONE,
	//聊天窗口
	CHAT_WIN,
	//跑马灯
	MARQUEE,
	//ui tip 文字
	TIP,
	//聊天窗口和跑马灯
	BOTH,
}

public enum EWCGNoticeContentType
{
	//文字
	TEXT,
	//图片
	IMAGE,
}

public enum EWCGOperationBattleTagType
{
	NONE,
	//大大大
	BIG,
	//大大小
	SMALL
}

/// <summary>
/// The values are explicit because analysis data refers to these numbers.
/// </summary>
public enum EWCGOperationDataAnalysisType
{
	//金币消耗
	OPERATION_GOLD_COST = 0,
	//矿石消耗
	OPERATION_ROUGH_COST = 1,
	//时间
	TIME = 2,
}
public enum EWCGOperationGridType
{
	NORMAL,
	HERO,
}

public enum EWCGOperationStateType
{
	//未开始
	NOT_BEGIN,
	//进行中
	ON_THE_WAY,
	//已结束
	COMPLETE
}

/// <summary>
/// The values are explicit, from 0 to 4.
/// </summary>
public enum EWCGOperationType
{
	//待发现
	NONE = 0,
	//建筑
	BUILDING = 1,
	//英雄建筑
	HEROBUILDING = 2,
	//普通野怪
	NORMAL = 3,
	//魔法野怪
	MAGIC = 4,
}

public enum EWCGPCSDKCallBackType
{
	//无
	NONE,
	//成功
	SUC,
	//失败
	FAIL,
	//SDK接口未处理的返回
	API_FAIL,
	//处理中
	PROCESSING,

}

/// <summary>
/// The list order sets each function id. New functions go at the end.
/// </summary>
public enum EWCGPHPGameFunctionId
{
	//无功能性
	NONE,
	//发送语音
	GF_BATTLE_VOICE,
	//礼品兑换码
	GF_GIFTCODE,
	//活动
	GF_ACTIVITY,
	//版本监测
	GF_VERSIONCHECK,
	//充值商店
	GF_RECHARGESHOP,
	//IOS国家地区登录
	GF_IOSCOUNTRYLOGIN,
	//充值功能
	GF_RECHARGEFUNCTION,
	//分享
	GF_SHARE,
	//打印分享
	GF_SHARE_PRINT,
}

public enum EWCGPHPLoginOperationType
{
	//无
	NONE,
	//登录
	LOGIN,
	//注册
	REGISTERED,
	//绑定
	BIND,
	//解除绑定
	UNBIND,
	//强制绑定
	FORCEBIND,
	//游客登录重置
	RESETGUESTLOGIN,
}

/// <summary>
/// API_FAIL comes after LOGINING here, so its value is 8, while API_FAIL in EWCGPCSDKCallBackType
/// is 3.
/// </summary>
public enum EWCGPHPLoginVerifyCallBackType
{
	NONE,
	//登录验证成功
	LOGIN_SUC,
	//绑定验证成功
	BIND_SUC,
	//数据返回失败
	POST_DATA_FAIL,
	//PHP登录失败
	LOGIN_FAIL,
	//绑定失败
	BIND_FAIL,
	//强制绑定失败
	FORCE_BIND_FAIL,
	//Login处理中
	LOGINING,
	//SDK接口未处理的返回
	API_FAIL,
	//SDK登录过程中接口失败
	SDK_LOGIN_FAIL,
	//PHP返回数据异常
	POST_DATA_EXCEPTION,
}

public enum EWCGPVEChapterSlide
{
	LEFT_TO_RIGHT,
	RIGHT_TO_LEFT
}

public enum EWCGPVEContinueState
{
	//能进入下一关
	CAN_ENTER_NEXT_LEVEL,
	//能进入下一章节
	CAN_ENTER_NEXT_CHAPTER,
	//下一章节未解锁
	NEXT_CHAPTER_LOCK,
	//没有下一关或下一章节
	NO_NEXT
}

/// <summary>
/// Hight is 0, so a lower value means a better ping state.
/// </summary>
public enum EWCGPingState
{
	Hight,
	Mid,
	Low
}

/// <summary>
/// Values 1000 and above are kept apart from the numbered store channels 1 to 27. A new channel
/// should take 28, not fall into the 1000 range.
/// </summary>
public enum EWCGPlatType
{
	//无效
	NONE = 0,
	//自研
	SELF = 1,
	INTERNAL = 2,
	IN_TEST = 3,
	CUSTOM = 4,
	EXTERNAL_CHECK = 5,
	//QUICKSDK 国内版 可以使用到IOS和安卓
	OFFICIAL_CHINA = 6,
	OFFICIAL_EURP = 7,
	OFFICIAL_AMER = 8,
	XY_IN = 9,
	XY_CHECK = 10,
	XY_EX_TEST = 11,
	XY_EX_OFF = 12,
	TC_JG_CHECK = 13,
	TAP_TAP = 14,
	PC_4399 = 15,
	PC_7K7K = 16,
	QQ_GAME = 17,
	MI = 18,
	HUAWEI = 19,
	OPPO = 20,
	VIVO = 21,
	BAIDU = 22,
	MZ = 23,
	LENOVO = 24,
	JINLI = 25,
	COOLPAD = 26,
	BLIBLI = 27,
	//客服测试平台
	QA_CUST = 1000,
	// 品味上架
	CN_TASTE = 1001,
	//额外平台
	EXTRA_PLAT = 1002
}

public enum EWCGPlayPos
{
	//脚下
	FOOT,
	//中间
	CENTER,
	//头部
	HEAD,
}

public enum EWCGPlayerDetailsType
{
	//无
	NONE,
	//公会聊天
	GUILD_CHAT,
	//公会成员
	GUILD_MEMBER,
	//好友
	FRIEND,
	//普通玩家
	NORMAL_PLAYER,
}

public enum EWCGPlayerFriendType
{
	//无
	NONE,
	//已经申请好友
	IS_APPLYED,
	//已经是好友
	IS_FRIEND,
}

//玩家信息参数 服务器端配置表 PlayerParamType
public enum EWCGPlayerParam
{
	//最近被选中的种族 服务器端配置表 PlayerParamType -781
	LATEST_SELECTED_RACE = 0,
	//改名次数
	RENAME_COUNT = 1,
	//头像
	ICON = 2,
	//等级
	LEVEL = 3,
	//升星队列开口数
	CARD_UPQUEUE_COUNT = 4,
	//GM级别
	GM_LEVEL = 5,
	//封聊到的时间，0为未封聊，1为无限期，之后为时间戳
	BANNED_CHATEXPIREDTIEM = 6,
	//封号到的时间，0为未封号，1为无限期，之后为时间戳
	BANNED_LOGINEXPIREDTIEM = 7,
	//创角时间
	CREATE_TIME = 8,
	//本周获得的经验
	WEEK_EXP = 9,
	//本周获得的银币
	WEEK_SILVER = 10,
	//VIP充值绑定宝石
	REGCHAGED_GEM = 11,
	//每周获得的公会经验
	WEEK_GUILD_EXP = 12,
	//推送任务开关 只使用第一位
	PUSH_SETTING = 13,
	//头像额外背景框
	ICON_BGK = 14,
	//聊天道具种类
	CHAT_CONTENT_ASSET = 15,
	//最近选择的种族（改变前的数值） 服务器端配置表 PlayerParamType -782
	ORIGINAL_SELECT_RACE = 16,
	//人民币充值记录
	RECHARGE_RMB = 17,

	//总胜利次数
	TOTALVICTORY = 100,
	//总平局次数
	TOTALDOGFALL = 101,
	//总失败次数
	TOTALFAIL = 102,
	//终止胜利次数
	SERIALVICTORY = 103,
	//终止失败次数
	SERIALFAIL = 104,
	//段位
	GRADES = 110,
	//荣誉星
	STARHONER = 111,
	//传奇分数
	LEGENDSCORE = 112,
	//赛季信息：第几个赛季
	SEASON = 113,
	//最高段位
	MAXGRADES = 114,
	//最强荣耀
	MAXGRADESSTARHONER = 115,
	//离开匹配惩罚 结束时间 200
	FORBID_LADDER_ENDTIME = 200,
	//离开匹配惩罚 剩余时间 201
	FORBID_LADDER_LEFTTIME = 201,
	//登录天数
	LOGIN_DAY_COUNT = 300,
	//上次登录日期
	LAST_LOGIN_DATE = 301,
	//上次领取的日常版本号
	LAST_TAKE_VERSION = 302,
	//任务页签切换过的次数
	TASK_SWITCH_NUM = 400,
	//周活跃度
	TASK_WEEK_ACTIVE_SCORE = 401,
	//最近选择的队配置
	LATEST_SELECTED_TEAMCONFIG = 402,
	//上次拉行李的时间
	LAST_LEFT_BAG_TIME = 403,
	//下次可加入公会时间
	ALLOW_JOIN_GUILD_TIME = 404,
	//最近选择的种族（根据时间判断是否清除）
	LATEST_SELECTED_RACE_1V1 =  405,
	/// <summary>
	/// Like the 1V1 entry at 405, these are cleared based on time. They must keep the values 406
	/// and 407.
	/// </summary>
	LATEST_SELECTED_RACE_2V2 =  406,
	LATEST_SELECTED_RACE_3V3 =  407,
	//新任务数
	NEW_TASK_NUM = 408,
}

/// <summary>
/// These values are stored as ints inside variable parameters, so they must keep 0 to 2.
/// </summary>
public enum EWCGPlayerPropertyType
{
	NONE = 0,
	EXP_BONUS_PER = 1,
	COIN_BONUS_PER = 2,
}

public enum EWCGPlayerValueType
{
	//无
	NONE,
	//等级
	LVL,
	//人民币数量
	RMB_NUM,
	//宝石数量
	GEM_NUM,
	//段位
	GRADE,
	//最强段位
	MAXGRADES,
}

/// <summary>
/// The parameter for PROPERTY is an int cast of EWCGPlayerPropertyType, and for VAR_V an int cast
/// of EWCGPlayerVariableVarType. Renumbering either of those enums changes what stored parameters
/// mean.
/// </summary>
public enum EWCGPlayerVariableType
{
	//默认
	NONE,
	//数值型
	NUM,
	//通过psf定义的玩家郑祖信息快捷标记 参数:字符串
	VALUE,
	//随机数
	RND,
	//玩家属性 参数:int类型的 EWCGPlayerPropertyType 枚举
	PROPERTY,
	//变量化参数 参数:int类型的 EWCGPlayerVariableVarType 枚举
	VAR_V,
	//卡牌引用 参数:卡牌索引（EWCGPlayerUnitType）
	CARD,
	//buf层数 参数:创速索引
	BUF_L,
	//buf剩余时间 参数:创速索引
	BUF_T,
	//物品统计 参数:物品id
	ITEM_COUNT,
	//act剩余步数
	ACT_STEP,
}

/// <summary>
/// NONE = 0 is explicit, and the rest count up from it. IS_WIN reads 1 for a win and 0 for a loss.
/// </summary>
public enum EWCGPlayerVariableVarType
{
	NONE = 0,
	//当前活动类型
	ACT_TYPE,
	//匹配类型
	MATCH_TYPE,
	//本次游戏是否胜利 1 胜利 0 失败
	IS_WIN,
	//当前服务器时间
	TIME,
	//uint参数（例如次数等）
	COUNT,
	//配表ID或实例ID（通过parm.id是否为0加以区分）
	UNIF_ID,
}

/// <summary>
/// The numeric value does not match the hp cost. NO_REWARD is 4 but costs 0 hp, so the cost cannot
/// be computed from the value.
/// </summary>
public enum EWCGPopulationStepType
{
	//默认
	NONE,
	//轻度 1hp
	LIGHT,
	//中度 2hp
	MID,
	//重度 3hp
	HEAVY,
	//无奖励 0hp
	NO_REWARD
}

public enum EWCGPosEffectSpecialType
{
	//默认
	NONE,
	//瞬移至 参数 vector3  
	TELEPORT,
	//移动 参数 vector3 
	MOVEMENT,
	//记录缓存点 参数无
	RECORD_CACHE_POS,
	//重新计算路径
	RECAL_PATH,
}

public enum EWCGPosEffectType
{
	NONE,
	//触发器效果 参数为int类型的触发器Id
	TRIGGER_EFFECT,
	//强制召唤卡 参数为 两个int 卡牌ID 和 需要召唤的数量
	SUMMON,
	//特殊标记 参数为 bolo类型
	SPECIAL,
	//绕交点旋转 参数为 int 旋转物体id float 角度             
	ROUND_MOVE,
	//瞬移 参数 vector3 世界坐标
	TELEPORT,
	//奥送特效到出生地 参数 prefab-id : int
	PLAY_SFX,
	//定时生成 参数 gogent-id : int 统一管理勿重复定义 
	TIME_LAND,
}

public enum EWCGPosState
{
	//不显示
	NONE,
	//空闲
	IDLE,
	//移动
	MOVE,
	//瞬移
	TELEPORT,
	//冲锋
	PUSH,
}

/// <summary>
/// From 1 to 24 the flat value sits on an odd number and its ratio form on the next even number.
/// For example, HP = 1 pairs with HP_PER = 2. The pattern stops at 25, so MOVE_SPEED = 26 is
/// followed by MOVE_SPEED_PER = 27.
/// </summary>
public enum EWCGPropertyType
{
	NONE = 0,
	//生命值
	HP = 1,
	//生命值比例
	HP_PER = 2,
	//法力值
	SP = 3,
	//法力值比例
	SP_PER = 4,
	//攻击
	ATK = 5,
	//攻击比例
	ATK_PER = 6,
	//力量
	POW = 7,
	//力量比例
	POW_PER = 8,
	//防御
	ARMOR = 9,
	//防御比例
	ARMOR_PER = 10,
	//法术防御
	MAGIC_ARMOR = 11,
	//法术防御比例
	MAGIC_ARMOR_PER = 12,
	//破除防御
	ARMOR_IGNORE = 13,
	//破除防御比例
	ARMOR_IGNORE_PER = 14,	 
	//法术破除防御
	MAGIC_ARMOR_IGNORE = 15,
	//法术破除防御比例
	MAGIC_ARMOR_IGNORE_PER = 16,
	//治疗
	HEALED = 17,
	//治疗比例
	HEALED_PER = 18,
	//伤害免疫值
	DMG_REDUCE = 19,
	//伤害免疫比例
	DMG_REDUCE_RATE = 20,
	//物理免疫
	PHYS_REDUCE = 21,
	//物理免疫比例
	PHYS_REDUCE_RATE = 22,
	//魔法免疫
	MAGIC_REDUCE = 23,
	//魔法免疫比例
	MAGIC_REDUCE_RATE = 24,
	//攻击速度
	ATK_SPEED = 25,
	//移动速度
	MOVE_SPEED = 26,
	//移动速度比例
	MOVE_SPEED_PER = 27,
	//生命偷取
	HP_STEAL = 28,
	//生命偷取比例
	HP_STEAL_PER = 29,
	//攻击距离
	ATK_RANGE = 30,
	//物体大小
	MODEL_SCALE = 31,
	//警戒距离
	LOCK_RANGE = 32,
	//产速
	PRODUCE_PER = 33,
	//暴击率
	CRIT_V = 34,
	//暴击率比例
	CRIT_PER = 35,
	//抗暴击率
	CRIT_DEF_V = 36,
	//抗暴击率比例
	CRIT_DEF_PER = 37,
	//暴击伤害
	CRIT_DMG_PER = 38,
	//抗暴击伤害
	CRIT_DMG_DEF_PER = 39,
	//闪避率
	DODGE_V = 40,
	//闪避率比例
	DODGE_PER = 41,
	//命中率
	HIT_V = 42,
	//命中率比例
	HIT_PER = 43,
	//重量
	WEIGHT = 44,
	//冲撞力度
	ADD_MOVE_SPEED = 45,
	//召唤时间
	SUMMON_TIME = 46,
	//部署时间
	DEPLOY_TIME = 47,
	//复活时间
	RELIVE_TIME = 48,
	//复活时间比例
	RELIVE_TIME_PER = 49,
}

/// <summary>
/// The qualities rise from WHITE = 0 to ORANGE = 4 in the order they are listed.
/// </summary>
public enum EWCGQuality
{
	WHITE,
	GREEN,
	BLUE,
	PURPLE,
	ORANGE,
}

public enum EWCGQuickMessageType
{
	//进攻
	ATTACK,
	//防守
	DEFENSE,
	//交流
	COMMUNICATION,
}

public enum EWCGRechargeGoodsChannelType
{
	//没用
	NONE,
	//充值通道
	RECHARGE,
	//赠送通道
	GITF,
}

/// <summary>
/// The refresh kinds have no explicit numbers, so reordering them changes which refresh each value
/// names.
/// </summary>
public enum EWCGRefreshType
{
	//每日(竞技场商店)刷新
	DAILY_SHOP,
	//代币购物车刷新
	GEM_SHOP,
	//礼包购物车刷新
	GIFT_SHOP,
	//刷新包包内道具购买次数限制
	REST_CHIP_BUY_COUNT,
	//刷新每日产出道具类型限制
	REST_DAILY_CURRENCYLIMIT,
	//刷新周任务活跃宝箱
	REST_WEEKTASK_ACTIVEBOX,
	//刷新普通任务
	REST_TASK,
	//刷新公会商店
	GUILD_SHOP,
	//刷新公会贡献
	GUILD_DONATE,
	//刷新周任务 公会贡献
	REST_WEEKTASK_GUILD_EXP,
	//竞技场商店
	ARENA_SHOP,
	//召唤购物阵刷新
	SUMMON_SHOP,
}

public enum EWCGRelationType
{
	//无关系
	NONE,
	//自己
	SELF,
	//联盟关系
	ALLY,
	//敌对关系
	ENEMY,
	//好友关系
	FRIEND,
}

public enum EWCGReplaceBuildingType
{
	//建筑
	ACTOR,
	//英雄建筑
	HERO,
}

public enum EWCGReplayType
{
	NONE,
	//回放
	RECORD,
	//直播
	TV_LIVE,

}

public enum EWCGResouceType
{
	//金币
	GOLD,
	//积分
	SCORE,
	//灵魂
	SOUL,
	//矿石
	ROUGH,
}

//游戏统计图表
public enum EWCGResourceDataAnalysisType
{
	//总数
	TOTALNUM = 0,
	//当前数量
	CUR_NUM = 1,
	//野怪生成次数
	CREEPSNUM = 2,
	//利用率
	UTILIZATION = 3,
	//资源统计所需的角色信息
	ACTOR_ABOUT = 4,
}

public enum EWCGResourceTipType
{
	NORMAL,
	//在TB的基础上增加（绿色）
	ADD,
	//在TB的基础上减少（红色）
	REDUCE,
	//在TB的基础上增加（红色）
	ADD_BAD,
}

public enum EWCGRewardDropType
{
	//优质
	PRO,
	//普通
	WEI,
}

/// <summary>
/// NONE is 0 and the chat types follow it from 1 to 5.
/// </summary>
public enum EWCGRoomChatType
{
	NONE = 0,
	//自定义1v1
	CUSTOM_GAME_1V1,
	//自定义NvN玩家
	CUSTOM_GAME_NVN_PLAYER,
	//自定义NvN观众
	CUSTOM_GAME_NVN_OB,
	//排位赛NvN
	QUALIFYING_NVN,
	//排位赛1V1
	QUALIFYING_1V1
	
}

/// <summary>
/// The values are explicit, and CASUAL_1 = 7 is the highest.
/// </summary>
public enum EWCGRoomType
{
	//Ladder:常规天梯匹配
	LADDER = 0,
	//CustomGame:自定义房间
	CUSTOM_GAME = 1,
	/// <summary>
	/// These values from 2 to 5 fill the gap between custom games and EQUITABLE. They must keep
	/// their numbers.
	/// </summary>
	PVPLEVEL = 2,
	TEST = 3,
	TEST_FAKE = 4,
	TEST_STRESS = 5,
	//战裔之斗
	EQUITABLE = 6,
	//休闲赛 匹配
	CASUAL_1 = 7,
	//未设置
	NULL = -1,
}

public enum EWCGSDKLoginShowType
{
	LAST_AND_MORE,
	ALL,
}

public enum EWCGSceneQualifyingViewType
{
	NONE,
	//匹配中
	MATCHING,
}

public enum EWCGSceneType
{
	NONE,
	//角色在同步换境
	UI_SCENE,
	//角色已经同步好场景
	TD_SCENE,
}

public enum EWCGSelectRaceTabAnim
{
	//随机
	RANDOM_SELECT,
	//头像下落
	DIS_SELECT,
	//正常
	SELECT_DONE,
}

/// <summary>
/// HIDE is 0, so a zero state hides the server.
/// </summary>
public enum EWCGServerState
{
	//隐藏
	HIDE,
	//维护
	MAINTAIN,
	//爆满
	FULL,
	//全新
	NEW,
	//繁忙
	BUSY,
}            

public enum EWCGSettingsType
{
	NONE,
	//基本设置
	BASIC,
	//推送设置
	PUSH,
	//快捷消息
	QUICK_MSG,
	//录像设置
	VIDEO,
	//用户中心
	USER_CENTER,
	//意见反馈
	FEED_BACK,
}

public enum EWCGShareType
{
    //未设置的枚举
    NONE,
    //分享连接
    SHARE_URL,
    //截屏分享
    SHARE_IMAGE_CAPTURE,
    //本地图片
    SHARE_IMAGE_LOCAL,
    //文字分享: 有连接时分享连接, 有本地图片时分享本地图片, 否则截屏
    SHARE_TEXT
}

//商品的类型（适合干嘛的）
public enum EWCGShopGoodsStyle
{
	NONE,
	//英雄
	HERO,
}

/// <summary>
/// NONE is last and equals 9, while DAILY is 0. A default value therefore selects the daily shop.
/// </summary>
public enum EWCGShopType
{
	//每日 
	DAILY,
	//个人代币
	GEM,
	//礼包
	GIFT,
	//联盟
	GUILD,
	//充值
	RECHARGE,
	//招募
	SUMMON,
	//新手礼包
	GUIDE,
	//竞技场
	ARENA,
	//商城
	COMM,
	/// <summary>
	/// Any new shop added before this member raises NONE's value.
	/// </summary>
	NONE,
}

/// <summary>
/// Every member takes its number from its place, starting at NONE = 0 and RANGE = 1. Inserting,
/// removing or reordering a member shifts every value after it, and saved data or server data that
/// refers to later members would then point at the wrong condition.
/// </summary>
public enum EWCGSingleConditionType
{
	//无
	NONE,
	//目标攻击条件：range ～ ，大于等于 （参数为浮点数）
	RANGE,
	//は普通攻击条件：TAR_ANY ～ 搜寻目标
	AI_V_RNG,
	//比例通过判定：SK_OK ～ 万分位
	SK_OK,
	//技能index通过判定：int 与skill_command中的参数一致
	SK_IDX_OK,
	//距离与敌方中心：CENTER 大于等于range的参数，即目标距离敌方中心更近——默认为距离自己的3/4处
	RNG_S_COND,
	//距离与本方中心：CENTER 大于等于range的参数，即目标距离我方中心更近——默认为距离他方的3/4处
	RNG_NUM_S_COND,
	//距离与敌方距离：HERO 大于等于range的参数，即目标距离敌方英雄更近
	RNG_D_COND,
	//距离与本方距离：HERO 大于等于range的参数，即目标距离我方英雄更近
	RNG_NUM_D_COND,
	//和敌方某单位距离：PAR ～ 大于等于range的参数，即目标距离自身父对象更近
	P_RNG,
	//和敌方某单位距离：VAR ～ 大于等于range的参数，即目标距离activity的目标更近
	V_RNG,
	//和自身某buf层数：AIC_32 ～ 大于等于bit运算后的意义
	BUF_STK,
	//和自身某buf剩余时间：AIC_32 ～ 大于等于bit运算后的意义 5303
	BUF_T_STK,
	//为固定类型单位（例如障碍物） ～ 特殊标记
	SPECIAL,
	//为固定类型单位（例如障碍物） ～ 特殊标记-真
	SPE_TAG_T,
	//是指定的种族：HERO_ID ～ 大于等于range的参数，即目标距离activity的目标更近
	RACE_ID,
	//执行特定act：ACT ～ act类型 5302
	ACT_TYPE,
	//符合城市等级：CITY_LV ～ 大于等于range的参数，bit运算后的意义
	CITY_LV,
	//符合移动类型：MOVE ～ 大于等于range的参数，bit运算后的意义
	MOVE_TYPE,
	//目标攻击条件：TEAM_P_R
	TEAM_P_R,
	//虚拟攻击条件：TEAM_V_R
	TEAM_V_R,
	//排斥由于特定特效导致无意义的单位出现在技能选取范围之中
	SPE_TAG_F,
	//判断预设planet属性值
	PRE_BUILD_CND,
	//用以处理数量上限的递归计数
	SELF_CNT,
	//有一个已经被包含进的范围取 并 
	RNG_FT,
	//非固定类型单位（例如障碍物） ～ 特殊标记-真 
	UNIT_TYP_T,
	//非固定类型单位（例如障碍物） ～ 特殊标记-假
	UNIT_TYP_F,
	//执行特定act：ACT ～ actID int型
	ACT_ID,
	//已经被递归的-并-域 
	RALL,
	//与敌方中心的距离 S为红色NUM为蓝色 
	RALL_S_COND,
	//与己方中心距离 
	RALL_NUM_S_COND,
	/// <summary>
	/// These distance conditions come as pairs, with NUM marking the own side. The existing
	/// comments place the pair members on lines next to each other.
	/// </summary>
	RALL_D_COND,
	//和敌方英雄距离 
	RALL_NUM_D_COND,//和己方英雄距离 
	//和自身某buf层数不超过( <= ) 
	BUF_MAX,
	//和自身某buf剩余时间不超过( <= )
	BUF_T_MAX,
	V_RNG_S,
	//己方？对方？
	AREA_RELATION,
	//防御类型
	ARMOR_TYPE,
	//是否区分敌友：符合planet属性
	S_COMP,
	//充满level-强制添加的对象 
	TEAM_COND,
	//刚出生的对象
	SPE_TEAM_COND,
	//符合otype：OTYPE_  ～ planet中配置的单位主键，用于判断有作用目标是否符合planet属性要求
	OWNER_S_COND,
	//执行特定specact：ACT ～ act的具体功能逻辑 （废弃）
	ACT_SID,
	//ActorOperation检测用本条件
	ACTOR_OPERATION_FEASIBILITY,
	//直接获取FromOrgan的范围检测
	RANGE_O,
	/// <summary>
	/// These conditions use the originating organ's position, just as the RNG conditions above use
	/// the unit's own position.
	/// </summary>
	RNG_S_O_COND,
	RNG_NUM_S_O_COND,
	RNG_D_O_COND,
	//之前未定义，drivenative的轻武器使用
	RNG_NUM_D_O_COND,
	//的BuffSpecialTag
	BUF_SPE_TAG,
	//排斥机制（目前只有抵御）
	DNG_SPE_TAG,
	//特殊贴墙机制
	S_RNG,
	// 控制状态
	CTL_STAT,
	/// <summary>
	/// This member currently comes last. New conditions appended after it keep every earlier value
	/// the same.
	/// </summary>
	BUF_STK_S,
	// 条件组(子条件组合), 不是具体条件
	GROUP_NONE,
}

public enum EWCGSkillRollingTimeType
{
	NONE,
	HERO,
	NORMAL
}

public enum EWCGSkillTrackingMethod
{
	NONE,
	//位置跟踪
	POSITION,
	//朝向跟踪
	DIRECTION,
}

/// <summary>
/// These triggers usually come in pairs, with a BE_ version for the receiving side. KILL is 1
/// because NONE holds 0.
/// </summary>
public enum EWCGSkillTriggerType
{
	NONE,
	//杀敌
	KILL,
	//死亡
	DEATH,
	//治疗他人
	HEAL,
	//治疗自身
	BE_HEAL,
	//造成伤害
	DAMAGE,
	//受到伤害
	BE_DAMAGE,
	//攻击触发
	ATK_SUC,
	//攻击命中触发
	HIT_SUC,
	//受击触发
	BE_HIT_SUC,
	//造成召唤
	SUMMON_SUC,
	//出生触发
	BIRTH,
	//技能释放触发
	SKILL_T,
	//濒死触发
	DYING,
	//抵御成功
	DEF_ATT,
	//造成暴击
	CRIT,
	//受到暴击
	BE_CRIT,
	//闪避成功
	DUDGE,
	//被闪避成功
	BE_DUDGE
}

/// <summary>
/// DIS_FAR is 0, so a default sort condition picks the farthest target.
/// </summary>
public enum EWCGSortCondition
{
	//距离自身distance最远
	DIS_FAR,
	//距离自身distance最近
	DIS_NEAR,
	//血量最高
	MAX_HP,
	//血量最低
	MIN_HP,
	//蓝量最高
	MAX_SP,
	//蓝量最低
	MIN_SP,
	//基础生命值最高
	MAX_M_HP,
	//基础生命值最低
	MIN_M_HP,
	//基础魔法值最高
	MAX_M_SP,
	//基础魔法值最低
	MIN_M_SP,
	//生命值比例最高
	MAX_HP_PER,
	//生命值比例最低
	MIN_HP_PER,
	//魔法值比例最高
	MAX_SP_PER,
	//魔法值比例最低
	MIN_SP_PER,
	//基础物防最高
	MAX_ARMOR,
	//基础物防最低
	MIN_ARMOR,
	//基础魔防最高
	MAX_MAGIC_ARMOR,
	//基础魔防最低
	MIN_MAGIC_ARMOR,
	//人口占比最高
	MAX_POPU,
	//人口占比最低
	MIN_POPU,
	//随机目标
	RND
}
