/*
 * Lists error codes as explicit integers, grouped into numbered blocks by feature: matchmaking and
 * teams from 1 to 110, battle actions from 200, battle records at 300, renaming at 400, surrender
 * at 500, cards at 600, shop at 700, mail at 800, friends at 900 and custom games from 1000. PvE
 * levels, client data, icons, tasks, chat, gift codes, daily rewards, summoning and growth tasks
 * take higher hundreds. Gaps are left inside and between blocks, so a new code belongs in an
 * unused number of its block, and numbers already in use must keep their values.
 */
using UnityEngine;

/// <summary>
/// Casting an integer that matches no member yields an unnamed value, not an exception, so
/// Enum.IsDefined is what tells a listed code from an unknown one.
/// </summary>
public enum EWCGErrorType
{
    /// <summary>
    /// Being zero, NONE is also the default value, so an error field that is never set reads as no
    /// error.
    /// </summary>
    NONE = 0                                //无错误状态
    , MATCH_SYS_ERR = 1                     //匹配系统错误        
    , MATCH_CREATE_ROOM = 2                 //开房间失败

    , MATCH_READY_TIME_EXPIRED = 3  // 就绪状态超时未完成
    , NOKNOW_ERR = 4 // 不知道啥错
    , BATTLE_SYS_NOTOPEN = 5 // 战斗服务器未开启
    , MATCH_SETUPTEAM_ALREADYEXISTS = 10    // 已经创建了队伍
    , MATCH_SETUPTEAM_DUNGEON_NOT_EXISTS = 11       // 没有选择对战场景
    , MATCH_SETUPTEAM_DUNGEONMAP_NOT_EXISTS = 12    // 对战场景选择出错
    , MATCH_SETUPTEAM_DUNGEON_PLAYERNUM_ERROR = 13    // 对战场景选择出错
    , MATCH_SETUPTEAM_INVALID_STATE = 14    // 状态错误不能创建队伍
    , MATCH_SETUPTEAM_FORBIDDEN = 15   // 正在封号中无法创建队伍

    , MATCH_INVITE_NOT_IN_TEAM = 20         // 当前没在队伍中
    , MATCH_INVITEE_NOT_ONLINE = 21         // 邀请者不存在或不再线上
    , MATCH_INVITEE_FAILED_ON_QUERY_STATE = 22  // 对方可能不在线
    , MATCH_INVITEE_STATE_NOT_IDLE = 23     // 对方不是空闲状态
    , MATCH_INVITE_INVALID_STATE = 24       // 自己状态错误
    , MATCH_INVITE_INVALID_TEAM_ID = 25     // 无效的队伍ID
    , MATCH_INVITE_TARGET_FORBIDDEN = 26   // 目标账户被封禁

    , MATCH_JOINTEAM_NOT_EXISTS = 30           // 队伍不存在
    , MATCH_JOINTEAM_FULL = 31      // 队伍满
    , MATCH_JOINTEAM_STATE_NOT_INVALID = 32       // 加入队伍状态无效
    , MATCH_JOINTEAM_FORBIDDEN = 33   // 正在封号中无法加入队伍

    , MATCH_LEAVETEAM_NOT_IN_TEAM = 40      // 离开队伍时已经不在队伍中
    , MATCH_LEAVETEAM_INVALID_STATE = 41    // 离开队伍时状态无效
    , MATCH_LEAVETEAM_INVALID_TEAM_ID = 42  // 无效的队伍ID
    , MATCH_SETLINEUP_INVALIE_TEAM = 50     // 认证阵容时候找不到队伍
    , MATCH_SETLINEUP_NOT_IN_TEAM = 51      // 认证阵容时自己统计不在队伍中
    , MATCH_SETLINEUP_CARDLINE_INVALID = 52 // 卡牌数量不正确
    , MATCH_SETLINEUP_INVALID_STATE = 53    // 阵容认证无效状态
    , MATCH_SETLINEUP_INVALID_TEAM_ID = 54  // 阵容认证 找不到队伍
    , MATCH_STARTMATCH_CARDLINE_INVALID = 60    // 开始匹配时卡牌数量不正确
    , MATCH_STARTMATCH_DUNGEON_INVALID = 61 // 开始匹配时 地图无效
    , MATCH_STARTMATCH_NO_DEFAULT_LINEUP = 62 // 开始匹配时 没有设置默认阵容
    , MATCH_STARTMATCH_2V2_NOT_OPENED = 63 // 开始匹配时 2V2未开启
    , MATCH_STARTMATCH_INVALID_STATE = 64   // 开始匹配错误的状态
    , MATCH_STARTMATCH_FORBIDDEN = 65   // 正在封号中无法进行匹配操作

    , MATCH_CANCEL_FAILED_NOT_IN_MATCH = 70 // 取消匹配时发现角色并不在匹配队列中
    , MATCH_SETTEAMREADY_INVALID_STATE = 80 // 进入队伍准备状态时状态无效
    , MATCH_SETTEAMREADY_INVALID_TEAM_ID = 81 // 进入队伍准备状态时无效的队伍ID
    , MATCH_SETTEAMREADY_NOT_IN_TEAM = 82   // 进入队伍准备状态时角色并不在队伍中
    , MATCH_SETTEAMREADY_INVALID_TEAM = 83  //进入队伍准备状态时无法找到队伍
    , MATCH_SETTEAMREADY_LINEUP_EMPTY = 84  // 进入准备状态时发现角色没有设置阵容
    , MATCH_TEAMSTARTMATCH_INVALID_STATE = 90   // 队伍开始比赛时发现状态无效
    , MATCH_TEAMSTARTMATCH_INVALID_TEAM_ID = 91 // 队伍开始比赛时发现无效的队伍ID
    , MATCH_TEAMSTARTMATCH_INVALID_TEAM = 92    // 队伍开始比赛时发现找不到队伍
    , MATCH_TEAMSTARTMATCH_NOT_TEAM_OWNER = 93  // 再队伍开始比赛时发现当前的角色并不是队长
    , MATCH_TEAMSTARTMATCH_NOT_ALL_READY = 94   // 队伍开始比赛时发现还有队员未准备
    , MATCH_TEAMSTARTMATCH_2V2_NOT_OPENED = 95  // 队伍开始比赛时2v2未开启
    , MATCH_KICKMEMBER_INVALID_STATE = 100  // 队长踢人时发现状态无效
    , MATCH_KICKMEMBER_INVALID_TEAM_ID = 101    // 队长踢人时无效的队伍ID
    , MATCH_KICKMEMBER_NOT_TEAM_OWNER = 102     // 队长踢人时角色不是队长
    , MATCH_KICKMEMBER_INVALID_TEAM = 103       // 队长在踢人时各小波  找不到队伍
    , MATCH_KICKMEMBER_CANNOT_KICK_SELF = 104   // 队长试图踢出自己
    , MATCH_KICKMEMBER_MEMBER_INVALID = 105     // 队长试图踢出一个不存在的角色

    // 2V2卡组确认阶段
    , CONFIREM_SETLINEUP_INVALIE_TEAM = 110     // 认证阵容时候找不到队伍

    , BATTLE_COMM_ERROR = 200   // 集中错误
    , BATTLE_ADD_PRODUCE_NULL = 201
    , BATTLE_CANCEL_3DOPERATION_ACTOR_NULL = 202
    , BATTLE_CANCEL_RELIVEHERO_HERO_NULL = 203
    , BATTLE_CANCEL_RELIVEHERO_NOT_RELIVEING = 204
    , BATTLE_DOACTOR_OPERATION_ACTOR_NULL = 205
    , BATTLE_DOACTOR_OPERATION_ACTOR_DEAD = 206
    , BATTLE_DOACTOR_OPERATION_NO_OPERATION = 207
    , BATTLE_DOACTOR_OPERATION_OPTING = 208
    , BATTLE_SHARE_OPERATION_ACTOR_NULL = 209
    , BATTLE_SHARE_OPERATION_ACTOR_DEATH = 210
    , BATTLE_SHARE_OPERATION_NULL = 211
    , BATTLE_SHARE_OPERATION_OPTING = 212
    , BATTLE_PUT_ACTOR_ERROR_COUNT = 213
    , BATTLE_PUT_ACTOR_INVALID_POINT = 214
    , BATTLE_PUTBUILDING_NOT_BUILDABLE = 215
    , BATTLE_PUTBUILDING_INVALID_POINT = 216
    , BATTLE_PUTBUILDING_INVALID_GOUP_AREA = 217
    , BATTLE_PUT_PREBUILDING_NOT_BUILDABLE = 218
    , BATTLE_PUT_PREBUILDING_INVALID_POINT = 219
    , BATTLE_REDUCE_PRODUCEACTOR_NULL = 220
    , BATTLE_REDUCE_PRODUCEACTOR_COUNT_ZERO = 221
    , BATTLE_RELIVE_HERO_NULL = 222
    , BATTLE_RELIVE_HERO_NOT_DEAD = 223
    , BATTLE_RELIVE_HERO_RES_NOT_ENOUGH = 224
    , BATTLE_PUT_HERO_NULL = 225
    , BATTLE_PUT_HERO_CAN_NOT_DISPATCH = 226
    , BATTLE_PUT_HERO_INVALID_POINT = 227
    , BATTLE_PUT_HERO_BUILDING_NULL = 228
    , BATTLE_SURRENDER_INVALID_TEAM = 229
    , BATTLE_SEND_FACE_NULL = 230

    , BATTLERECORD_INVALID_RECORD_ID = 300  //请求解析战报时未知的战报ID

    , RENAME_NAME_EMPTY = 400   //名字为空
    , RENAME_LENGTH_TOO_LONG = 401  // 名字太常
    , RENAME_INVALID_CHAR = 402 //无效的字符
    , RENAME_NAME_DUPLICATED = 403  //重名
    , RENAME_GEM_NOT_ENOUGHT = 404   //钻石不足
    , RENAME_GEM_SYSTEM_ERROR = 405  //钻石扣除时出现SYSERR

    , SURRENDER_HAS_EXIST = 500 //已经投降
    , SURRENDER_GROUP_EMPTY = 501   //投降列表为空
    , SURRENDER_NO_EXIST = 502  //无投降记录


    , CARD_COMBINE_INVALID_CARDID = 600 // 卡牌合成 无效的卡牌ID
    , CARD_COMBINE_NOTEXISTS = 601  //  卡牌合成 卡牌不存在
    , CARD_COMBINE_CHIPNUM_NOT_ENOUGH = 602 // 卡牌碎片不足
    , CARD_COMBINE_ALREADY_UNLOCKED = 603   // 卡牌已经解锁
    , CARD_BUYCHIP_INVALID_CARDID = 610     // 购买卡牌碎片时卡牌ID无效
    , CARD_BUYCHIP_INVALID_QUILITY = 611    // 购买卡牌碎片时发现卡牌质量无效
    , CARD_BUYCHIP_INVALID_BUYNUM = 612     // 购买卡牌碎片时购买份数无效
    , CARD_BUYCHIP_INVALID_PRIZE = 613      // 购买卡牌碎片时奖励无效
    , CARD_BUYCHIP_GEM_NOT_ENOUGH = 614     // 购买卡牌碎片时钻石数不足
    , CARD_BUYCHIP_COIN_NOT_ENOUGH = 615    // 购买卡牌碎片时金币数不足
    , CARD_GET_ONECARD_INVALID_CARDID = 620     // 获取单个卡牌信息时的无效的卡牌ID
    , CARD_GET_ONECARD_NOT_EXISTS = 621     // 获取单个卡牌信息时的发现卡牌不存在
    , CARD_GET_ONECARD_REF_NULL = 622
    , CARD_UP_CARD_NOT_EXISTS = 630         // 请求升级卡牌时发现卡牌不存在
    , CARD_UP_CARD_LOCKED = 631             // 请求升级的卡牌处于锁定状态
    , CARD_UP_FULL_LEVEL = 632              // 请求升级卡牌满级
    , CARD_UP_NOTENOUGH_CHIP = 633          // 请求升级卡牌时发现卡牌碎片不足
    , CARD_UP_QUEUE_IS_FULL = 634           // 请求升级卡牌时发现升级队列满
    , CARD_UP_REF_NOTEXISTS = 635           // 请求升级卡牌时发现卡牌已经不在用户的卡牌列表中
    , CARD_REDUCEUP_NOENOUGH_COIN = 640     // 请求加速卡牌升级时金币不足
    , CARD_REDUCEUP_CARD_NOTEXISTS = 641    // 请求加速卡牌升级时发现卡牌列表中无此卡牌
    , CARD_REDUCEUP_TIME_ZERO = 642         // 请求加速卡牌升级时发现总时间为0
    , CARD_REDUCEUP_TIME_FULL = 643         // 请求升级的时间大于已经消耗的时间
    , CARD_CHECKCARDUP_CARD_NOT_EXISTS = 650    // 检查升级队列时发现卡牌列表中无此卡牌
    , CARD_CHECKCARDUP_LOCKED = 651             // 共享卡牌被锁住了，不能检查升级
    , CARD_CHECKCARDUP_NOTENOUGH_TIME = 652     // 卡牌升级队列不足（没有升级数据，缺省理解为升级队列出错）

    , CARD_BUYQUEUE_NOTENOUT_COIN = 660// 购买卡牌升级队列失败  金币不足
    , CARD_BUYQUEUE_QUEUEFULL = 661     // 发现队列已经满，无法购买新队列


    , SHOP_GOODS_NOTEXISTS = 700    //  SHOP  试图购买一个不存在的商品
    , SHOP_GOODS_NUM_NOT_ENOUGH = 701   //  SHOP 购买商品时商品数量不足
    , SHOP_GOODS_PRICE_NOT_ENOUGH = 702 //  SHOP 购买商品时价格不足

    , MAIL_ID_NOTEXISTS = 800       // 在领取邮件中附带奖励时发现试图领取的邮件不存在
    , MAIL_REWARD_HASRECV = 801     // 试图领取的邮件奖励已经被领取
    , MAIL_REWARD_NORECV = 802      // 试图领取的邮件中没有附带奖励
    , EMAIL_ADDR_ERROR = 803        // 邮箱地址已被绑定


    , FRIEND_RECOMMEND_NOT_EXISTS = 900 // 好友推荐时试图查找的角色不存在

    , FRIEND_APP_NOT_EXISTS_REJECTING = 910 // 拒绝好友申请时发现申请不存在
    , FRIEND_APP_NOT_EXISTS_ACCEPTING = 920 // 接受好友申请时发现申请并不存在
    , FRIEND_REACH_MAX_NUM_ACCEPTING = 921 // 接受好友申请时发现达到了好友数量上限

    , FRIEND_ALREAY_EXISTS_ACCEPTING = 922 // 接受好友申请时发现已经是好友
    , FRIEND_SYSTEMERROR_ACCEPTING = 923 // 接受好友申请时系统错误

    , FRIEND_REACH_MAX_NUM_APPLYING = 930   // 发送好友申请时发现达到了好友数量
    , FRIEND_CANNOT_APPLY_TO_SELF_APPLYING = 931    // 发送好友申请时发现试图对自己发送申请
    , FRIEND_APP_ALREAY_EXISTS_APPLYING = 932       // 发送好友申请时发现申请已经存在但未被处理
    , FRIEND_ALREAY_EXISTS_APPLYING = 933    // 发送好友申请时发现已经是好友
    , FRIEND_NOT_EXISTS_DELING = 940        // 删除好友时该角色并不是此角色的好友
    , FRIEND_PLAYER_ALRADY_FRIEND_SEARCHING = 950       // 搜索好友时发现该角色本身已经是好友
    , FRIEND_INPUT_EMPTY_SEARCHING = 951    // 搜索好友时发现输入的名字为空
    , FRIEND_INPUT_TOO_LONG_SEARCHING = 952 // 搜索好友时发现输入的名字太长
    , FRIEND_PLAYER_NOT_ONLINE_SEARCHING = 953 // 搜索好友时角色不在线，无法进行搜索
    , FRIEND_CANNOT_SEARCH_SELF_SEARCHING = 954 // 搜索好友时发现输入了自己
    , FRIEND_SYSTEMERROR_SEARCHING = 955    // 搜索时系统错误
    , CUSTOMGAME_SETUPTEAM_NOT_IDLE = 1000   //  状态不对，不能建房
    , CUSTOMGAME_SETUPTEAM_DUNGON_ERROR = 1001 // 没有选对战场景
    , CUSTOMGAME_SETUPTEAM_DUNGEONMAP_NOT_EXISTS = 1002 // 对战场景选择出错
    , CUSTOMGAME_SETUPTEAM_DUNGEON_PLAYERNUM_ERROR = 1003    // 对战场景选择出错
    , CUSTOMGAME_SETUPTEAM_INVALID_STATE = 1004    // 状态错误不能创建队伍
    , CUSTOMGAME_INVITE_INVALID_STATE = 1010    // 当前不是可以发出邀请的状态
    , CUSTOMGAME_INVITE_INVALID_TEAMID = 1011   // 当前不是已建房状态
    , CUSTOMGAME_INVITE_GAME_STARTED = 1012     // 已开战
    , CUSTOMGAME_INVITE_TARGET_NOTONLINE = 1013   // 目标不在线
    , CUSTOMGAME_INVITE_CALLBACK_ERRIR = 1014   // 查询目标状态时出错
    , CUSTOMGAME_INVITE_TARGET_NOT_IDLE = 1015  // 目标状态不对，不能接受
    , CUSTOMGAME_ACCEPT_INVALID_STATE = 1020    // 当前不能接受
    , CUSTOMGAME_ACCEPT_INVALID_TEAMID = 1021   // 当前无队
    , CUSTOMGAME_ACCEPT_GAME_STARTED = 1022     // 已开战
    , CUSTOMGAME_ACCEPT_TEAM_FULL = 1023        // 已满员
    , CUSTOMGAME_ACCEPT_NOT_INVITED = 1024      // 并非已受邀状态
    , CUSTOMGAME_SETLINUP_INVALID_STATE = 1030  // 不是可调配阵容的时候
    , CUSTOMGAME_SETLINUP_INVALID_TEAMID = 1031 // 当前无房
    , CUSTOMGAME_SETLINUP_GAME_STARTED  = 1032  // 已开战
    , CUSTOMGAME_SETLINUP_NOT_TEAM_MEMBER = 1033    // 不在队伍中
    , CUSTOMGAME_QUERY_INVALID_STATE    =  1040  // 不是空闲状态，不能查询
    , CUSTOMGAME_QUERY_INVALID_TEAMID   =  1041  // 非有效房间号1还
    , CUSTOMGAME_QUERY_NOT_MEMBER       =  1042  // 不再队伍中
    , CUSTOMGAME_ADD_ROBOT_INVALID_STATE =  1050 // 状态错误不能添加
    , CUSTOMGAME_ADD_ROBOT_INVALID_TEAMID = 1051 // 无效的队伍ID
    , CUSTOMGAME_ADD_ROBOT_GAME_STARTED  =  1052 // 战斗已经开始
    , CUSTOMGAME_ADD_ROBOT_NOT_HOST      =  1053 // 不是队长
    , CUSTOMGAME_ADD_ROBOT_SLOTID_INVALID =  1054// 位置ID无效
    , CUSTOMGAME_ADD_ROBOT_SLOT_NOT_EMPTY =  1055// 设定位置并不为空
    , CUSTOMGAME_ADD_ROBOT_INVALID_AI_LEVEL = 1056// 无效的AI级别
    , CUSTOMGAME_ADD_ROBOT_INVALID_RACEID   =  1057 // 无效的种族ID
    , CUSTOMGAME_LEAVE_INVALID_STATE        =  1060 // 状态无效
    , CUSTOMGAME_LEAVE_INVALID_TEAMID       =  1061 // 无效的房间
    , CUSTOMGAME_LEAVE_GAME_STARTED         =  1062 // 战斗已经开始
    , CUSTOMGAME_LEAVE_NOT_MEMBER           =  1063 // 不在队伍中
    , CUSTOMGAME_STARTGAME_INVALID_STATE    = 1070  // 当前状态无法开始战斗
    , CUSTOMGAME_STARTGAME_INVALID_TEAMID   = 1071  // 没有队伍
    , CUSTOMGAME_STARTGAME_STARTED          = 1072  // 战斗已开始
    , CUSTOMGAME_STARTGAME_NOT_HOST         = 1073  // 并非队长
    , CUSTOMGAME_STARTGAME_NOT_FULL         = 1074  // 队伍不满
    , CUSTOMGAME_STARTGAME_CREATE_ROOM      = 1075  // 开房间失败
    , CUSTOMGAME_STARTGAME_NOT_ALL_READY    = 1076  // 人员未就绪

    , CUSTOMGAME_SETREADY_INVALID_STATE     = 1080  // 当前状态无法测试就绪
    , CUSTOMGAME_SETREADY_INVALID_TEAMID    = 1081  // 无效的队ID
    , CUSTOMGAME_SETREADY_GAME_STARTED      = 1082  // 战斗已开始
    , CUSTOMGAME_SETREADY_NOT_MEMBER        = 1083  // 不在队伍中
    , CUSTOMGAME_SETREADY_DUPLICATE_SET     = 1084  // 已就绪
    , CUSTOMGAME_SETREADY_LINEUP_EMPTY      = 1085  // 没有选出战牌
    , CUSTOMGAME_KICK_INVALID_STATE         = 1090// 当前状态无法提出玩家
    , CUSTOMGAME_KICK_INVALID_TEAMID        = 1091// 无效的队伍
    , CUSTOMGAME_KICK_GAME_STARTED          = 1092 // 战斗已开始
    , CUSTOMGAME_KICK_NOT_HOST              = 1093 // 并非队长
    , CUSTOMGAME_KICK_SLOT_EMPTY            = 1094  // 没有玩家在此位置上
    , CUSTOMGAME_KICK_SLOT_INVALID          = 1095   // 无效的位置ID
    , CUSTOMGAME_KICK_CANNOT_KICK_SELF      = 1096   // 不能踢出自己
    , CUSTOMGAME_REJECT_INVALID_TEAMID      = 1097   // 并非有效的房间1
    , CUSTOMGAME_EXCHANGE_STATE           =  1100   // 非法状态，不能交换位置2
    , CUSTOMGAME_EXCHANGE_INVALID_TIMEID  =  1101   // 非法房间3
    , CUSTOMGAME_EXCHANGE_STARTED        =   1102   // 战斗已开始4
    , CUSTOMGAME_EXCHANGE_NOT_MEMBER     =   1103   // 并不是游戏成员5
    , CUSTOMGAME_EXCHANGE_TO_SELF       =    1104   // 目标是自己
    , CUSTOMGAME_EXCHANGE_INVALID_SLOTID  =  1105    // 位置不对7
    , CUSTOMGAME_EXCHANGE_IN_READY        =  1106    // 目标已就绪8
    , CUSTOMGAME_EXCHANGE_MYSLOT_NOTFOUND  = 1107    // 自己所在地位置不存在9
    , CUSTOMGAME_EXCHANGE_IN_SESSION        = 1108   // 自己正在交换位置
    , CUSTOMGAME_EXCHANGE_TARGET_IN_SESSION = 1109   // 目标正在交换位置
    , CUSTOMGAME_CANCELEXCHANGE_STATE     = 1110     // 非法状态1，不能交换位置2
    , CUSTOMGAME_CANCELEXCHANGE_INVALID_TEAMID   =1111      // 非法房间3
    , CUSTOMGAME_CANCELEXCHANGE_NOT_IN_SESSION   =1112       // 没有交换申请4
    , CUSTOMGAME_CANCELEXCHANGE_NOT_SRC         = 1113  // 不是交换申请的发起者5
    , CUSTOMGAME_AGREEEXCHANGE_STATE         =  1120     // 不是可同意交换的状态1
    , CUSTOMGAME_AGREEEXCHANGE_INVALID_TEAMID    =  1121     // 无效的房间
    , CUSTOMGAME_AGREEEXCHANGE_STARTED         =   1122      // 战斗已开始3
    , CUSTOMGAME_AGREEEXCHANGE_NOT_IN_SESSION  =    1123    // 没有申请4
    , CUSTOMGAME_AGREEEXCHANGE_NOT_TARET       =    1124    // 自己不是申请的目标5
    , CUSTOMGAME_AGREEEXCHANGE_SRCSLOT_INVALID = 1125   // 初始位置无效6
    , CUSTOMGAME_AGREEEXCHANGE_TARGETSLOT_INVALID =1126 // 目标位置无效7
    , CUSTOMGAME_REJECTEXCHANGE_STATE           =1130     // 不是可交换状态，不能拒绝交换1
    , CUSTOMGAME_REJECTEXCHANGE_INVALID_TEAMID  =     1131      //非有效队伍2
    , CUSTOMGAME_REJECTEXCHANGE_NOT_IN_SESSINO = 1132   // 没有交换请求3
    , CUSTOMGAME_REJECTEXCHANGE_NOT_TARGET     = 1133   // 自己不是交换请求的目标4
    , CUSTOMGAME_CHANGEROBOT_STATE      =  1140    // 非法状态， 不能变更机器人1
    , CUSTOMGAME_CHANGEROBOT_INVALID_TEAMID  =  1141  // 非法队伍2
    , CUSTOMGAME_CHANGEROBOT_STARTED       =   1142   // 战斗已开始3
    , CUSTOMGAME_CHANGEROBOT_NOT_HOTS      =   1143    // 并非队长4
    , CUSTOMGAME_CHANGEROBOT_INVALID_SLOTID   =1144    //位置不对5
    , CUSTOMGAME_CHANGEROBOT_INVALID_LEVEL =  1145 // 非法级别6
    , CUSTOMGAME_CHANGEROBOT_INVALID_RACEID =  1146    //非法种族7
    , CUSTOMGAME_CHANGEROBOT_SLOT_EMPTY    =   1147    // 目标是空位置8
    , CUSTOMGAME_CHANGEROBOT_SLOT_NOT_ROBOT  = 1148    // 目标不是机器人9
    , PVELEVEL_ID_NOTEXIST  = 1200    //Id不存在
    , PVELEVEL_PRELEVEL_NOPASS  = 1201    //前置关卡没通关
    , PVELEVEL_NO_NOWLEVEL  = 1202    //没有关卡的记录(无法开始，需要扫荡)
    , CLIENTDATA_QUERY_INVALID_INDEX    = 1300  // 请求客户端数据失败，不正确的INDEX
    , CLIENTDATA_SAVE_INVALID_INDEX     = 1301  // 保存客户端数据无效的INDEX
    , CLIENTDATA_SAVE_DATA_TOO_LONG     = 1302  // 保存客户端数据false，数据太长了
    , CHANGEICON_ICON_INVALID           = 1400  // 更换头像失败，无效的头像id
    , CHANGEICON_ICON_NOT_OWNED         = 1401  // 更换头像失败，未我拥有的头像id
    , ELITE_BATTLERECORD_INVALID        = 1500  //保存精华战报错误，未知的战报ID

    , TASK_GAINPRIZE_TASK_NOTEXIST          = 1600                     //  领取任务奖励错误，任务不存在
    , TASK_GAINPRIZE_INVALID_PHASE          = 1601                     //  领取任务奖励错误，未知阶段奖励
    , TASK_GAINPRIZE_ALREADY_FETCH          = 1602                    //  领取任务奖励错误，奖励已经被领取
    , TASK_GAINPRIZE_NotEnough_CompleteCount = 1603                    //  领取任务奖励错误，完成次数不够

    //聊天错误
    , CHAT_CUSTOM_TEAM_NOTEXIST         =1700                     //自建房不存在，无法在此队伍聊天
    , CHAT_LADDER_TEAM_NOTEXIST         =1701                     //天梯房不存在，无法在此队伍聊天

    //GeftCode
    , GIFTCODE_PHPCOMUNICATE_ERROR         = 2200              // php转换失败
    , GIFTCODE_PHP_RETURN_NOT_EXISTS       = 2201             // PHP返回服务器中不存在
    , GIFTCODE_PHP_RETURN_USED             = 2202             // PHP返回已经使用过
    , GIFTCODE_PHP_RETURN_EXPIRED          = 2203            // PHP返回过期
    , GIFTCODE_PHP_RETURN_FULL             = 2204            // PHP返回已达最大值
    , GIFTCODE_PHP_RETURN_FAILD            = 2205            // PHP转换失败
    , GIFTCODE_PHP_PARESE_OBJ_ERROR        = 2206            // PHP返回数据解析错误
    , GIFTCODE_PHP_RETURN_HAVE_GOT_ONE     = 2207            // PHP返回同种类GIFT只能领取一次

    // DailyGrade
    , DAILY_LADDER_GRADE_REWARD_STATE         = 2600        // 天梯等级奖励状态错误
    , DAILY_LADDER_GRADE_REWARD_DATE_ERROR    = 2601        // 天梯等级奖励时间错误
    , DAILY_LADDER_GRADE_REWARD_CHECK_FETCH_ERROR    = 2602        // 天梯等级检查领奖失败
    , DAILY_LADDER_GRADE_REWARD_FETCH_ERROR    = 2603        // 天梯等级领奖失败

    // DailyFirstWinReward
    , DAILY_BATTLE_FIRST_WIN_REWARD_STATE         = 2700        // 天梯首胜奖励状态错误
    , DAILY_BATTLE_FIRST_WIN_REWARD_DATE_ERROR    = 2701        // 天梯首胜奖励时间错误
    , DAILY_BATTLE_FIRST_WIN_REWARD_NOT_BATTLE_WIN = 2702        // 天梯首胜奖励时尚未获取胜利
    , DAILY_BATTLE_FIRST_WIN_REWARD_LVL_ERROR     = 2703        // 天梯首胜奖励当前关卡不存在
    , DAILY_BATTLE_FIRST_WIN_REWARD_LVL_CONFIG_ERROR=2704        //   天梯首胜奖励关卡配置错误
    , DAILY_BATTLE_FIRST_WIN_REWARD_CONFIG_ERROR  =  2705   // 天梯首胜奖励配置错误

    //召唤
    , SUMMON_STATE         =  2800             // 召唤状态错误
    , SUMMON_INFO_NOT_EXIST    =  2801         // 召唤信息不存在
    , SUMMON_NOT_SET       =   2802            // 召唤库12还没有被解锁
    , SUMMON_ALREADY_UNLOCKED  =  2803         // 召唤库已经被解锁34
    , SUMMON_CONFIG_NOT_EXIST   =  2804        // 召唤库的配置文件不存在
    , SUMMON_OPEN_REQUIRED_TIME_ERROR  =  2805  // 打开召唤库的消耗时间错误
    , SUMMON_OPEN_COST_DIAMOND_NOT_ENOUGH   =   2806  // 打开召唤库需要的钻石不足
    , SUMMON_DRAW_CARD_CONFIG_ERROR   =   2807  // 召唤抽卡的配置错误
    , SUMMON_OPEN_COST_DIAMOND_ERROR  =  2808  // 打开召唤库的钻石错误
    , SUMMON_DRAW_CARD_ERROR      =  2809      // 召唤抽卡时错误
    , SUMMON_UNLOCKED_NOT_FINISH      =  2810      // 请求用钻石购买的召唤卡还不完整
    , SUMMON_UNLOCKED_EXPAND_LIMIT  = 2811      // 请求购买的扩充卡达到上限

    // 成长任务
    , GROWTH_TAKEREWARD_INVALIDREF    =    3100   // 领取成长任务时的任务Ref无效
    , GROWTH_TAKEREWARD_ALREADY_TOOK   =   3101   // 成长任务已经被领取
    , GROWTH_TAKEREWARD_REWARD_ERROR    =   3102   // 成长任务时发生错误
    , GROWTH_TAKESUBREWARD_INVALIDREF   =    3110   // 领取成长子任务时的任务Ref无效
    , GROWTH_TAKESUBREWARD_INVALID_SUBID  =    3111   // 领取的子任务无效
    , GROWTH_TAKESUBREWARD_ALREADY_TOOK   =   3112   // 成长子任务已经被领取
    , GROWTH_TAKESUBREWARD_INVALID_SUB_REF  = 3113   // 成长子任务的成长任务无效
    , GROWTH_TAKESUBREWARD_REWARD_ERROR   =   3114     // 领取成长任务的子任务时发生错误
    , GROWTH_TAKESUBREWARD_NOT_COMPLETED  = 3115      // 领取成长子任务时未达到领取条件
}
