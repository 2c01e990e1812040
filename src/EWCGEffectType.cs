using UnityEngine;

/// <summary>
/// Effect kinds. Values up to DMG_X are explicit; every later member takes the previous value plus
/// one, so SHOW_NOTICE is 30 and ADD_SHARE_RES is 68. Inserting or reordering a member after DMG_X
/// shifts every number below it.
/// </summary>
public enum EWCGEffectType
{
    /// <summary>
    /// NONE is 0 and so is default(EWCGEffectType), which makes an unset field read as "no effect".
    /// </summary>
    NONE = 0
        , DMG = 1			// 掉血
        , DMG_S = 2			// 扣除护盾值
        , HEAL = 3			// 回血
        , RMV_SP = 4		// 扣蓝
        , ADD_SP = 5		// 回蓝
        , SET_HP = 6		// 设定生命值
        , SET_SP = 7		// 设定魔法值
        , ADD_BUF = 8		// 增加BUF
        , SET_BUF = 9		// 修改BUF配置信息
        , SET_G_BUF = 10	// 修改Group中所有BUF配置信息
        , DEL_BUF = 11		// 删除BUF
        , DEL_G_BUF = 12	// 删除GROUP中所有BUF
        , MOVE = 13         // 修改行动力
        , INTERRUPT = 14    // 中断
        , ADD_RES = 15		// 增加资源
        , DEL_RES = 16		// 扣除资源
        , SET_CITY_LV = 17	// 修改城堡级别
        , SUMMON = 18       // 召唤
        , CHG_ACTOR = 19    // 转化单位(独立召唤单位类型，unitId可以修改)
        , PLAY_SFX = 20     // 播放音效
        , CHG_MODEL = 21	// 修改model
        , COLL_RES = 22		// 收集资源
        , SPECIAL = 23      // 特殊 不应该出现 只在配置中出现
        , DEL_T_BUF = 24    // 删除一个随机的BUF
        , TAKE_AREA = 25	// 直接占据一块可占领范围 无视距离或道路
        , RM_BUF = 26       // 随机删除指定BUFF的 n 层
        , RM_T_BUF = 27     // 随机删除指定类型的Buff的 n 层
        , DMG_N = 28		// 仅伤害
        , DMG_X = 29		// 修改伤害
        , SHOW_NOTICE               //显示一条系统消息
        , FORCE_ACTION              // 强制发动普通攻击             
        , SHOW_SINGLE_NOTICE        //由服务器确定要显示的是哪个单位
        , CREATE                    //进入游戏时,创建出一个卡自身的效果或建筑(受建筑卡Lv影响)
        , DO_TRIG                   // 触发一个triger
        , SET_AI_V					// 修改AI值
        , SHOW_MINIMAP_NOTICE       //在小地图显示XXX提示
        , SUMMON_POINT				// 在指定位置召唤
        , COLL_RES_SHARE            // 收集相邻基地占领的资源点的资源
        , EFFECT                    // 发动卡牌效果的播放
        , SINGLE_MOVE               // 单位单次移动
        , ROUND_MOVE                // 单位连续移动
        , SOUND_PLAY                // 效果音延时播放
        , HIT_SOUND_PLAY            // 受到打击的音效
        , CHG_BK_MUSIC              // 通知前端切换当前背景音乐       
        , ADD_RACE_SKILL            // 通知前端增加角色技能
        , SUMMON_SHARE				// 召唤(共享出生点)
        , SUMMON_POINT_SHARE		// 指定位置召唤(共享出生点)
        , CREATE_SHARE              // 创建(共享出生点)
        , SHOW_TUTORIAL             // 显示教程
        , TELEPORT					// 传送自己闪避或使用
        , RESET_CD                  // 冷却CD
        , POS_EFF                   // 在指定位置播放特效: 特效名\0坐标是优先，如没有AimInfo再用单位(attacker defencer)\0x,y,z\0time(对于动态加载的特效配表不能有重载)
        , PLAY_POS_SFX              // 在指定位置播放音效: 音效名\0坐标....
        , ADD_CARD					// 往手牌加牌
        , CLOSE_AUDIO               // 关闭音效
        , SEND_BULLET               // 发送子弹
        , ADD_CD                    // 增加CD
        , PICK_BUF                  // 获取指定BUF
        , ADD_BUF_S                 // 增加BUF + 特效
        , SHAKE_SCREEN              // 震动屏幕
        , REMOVE_ACTOR              // 移除指定英雄
        , ADD_CAMP_RES              // 阵营单位加资源
        , DEL_CAMP_RES              // 阵营单位减资源
        , CHG_CTL_T                 // 修改单位操作权限
        , DO_TUTORIAL				// 通知教程完成
        , DEAL_EFF					// 处理克制关系
        , TELEPORT_POS				// 传送自己闪避或使用(可以指定传送点)
        , ADD_SHARE_RES             // 共享资源点加资源
}
