/*
 * Holds the battle logic of one unit. This covers its config rows, level, team and owner link, and
 * its property, buff, skill and value managers. It also holds the action and position state
 * machines, the AI and an optional pooled view. Creation has two steps: a private constructor,
 * reached through PreInit or InitOnlyData, copies config and preloads AI, and then InitLogic or
 * fromInerActor builds the managers and state machines, so members that read properties, position
 * or state need that second step first. Logic work such as Injured, Heal, Die, MoveTo and Trigger
 * is driven by a timeline value. View changes are deferred through WCGCommonActionMonoTask and
 * refreshed each frame by ViewTickFrame. toInerActor and fromInerActor write the unit to, and
 * rebuild it from, a ZALSALIO_010_002_Iner_Actor snapshot.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using ZALSALIO.p010_BattleOp;

// 单位basis
public class WCGActorLogic
{
    //发射物机制。本单位发生的任何作用，都放在owner上
    WCGActorLogic _m_sOwner;

    //唯一sid
    long _m_lSid;

    //属于哪个队伍
    WCGBattleTeam _m_sTeam;

    //嘲讽buff (额外效果为的magic_Id是技能ID)
    BuffObj _m_sTauntBuff;
    //优先攻击buff
    BuffObj _m_sPriorTarBuff;
    //主力路线buff
    BuffObj _m_sMainPathBuff;
    //team buff
    BuffObj _m_sTeamBuff;
    //model buff
    BuffObj _m_sModelBuff;
    //真实属于的队伍
    WCGBattleTeam _m_sBuffTeam;

    //单位状态机
    WCGActionMechine _m_sStateMechine;

    //单位位置状态机
    WCGPositionMechine _m_sPosMechine;

    //单位AI逻辑
    WCGActorAI _m_sAI;

    //AI数值
    WCGAIValueMgr _m_vmAIValueMgr;

    //单位对应显示
    WCGActorView _m_sActorView;

    //对应的配表
    WCGActorRefObj _m_sActorRef;

    //等级
    int _m_iLevel;
    //对应的等级等配表
    WCGActorLevel _m_sActorLevel;
    //对应的晋级配表
    WCGCardUpRefObj _m_sActorCardUpRef;
    //模型类型
    EWCGModelType _m_eModelType;
    //模型索引
    WCGModelIndex _m_sModelIndex;

    //技能机制
    WCGActorSkillMgr _m_sSkillMgr;

    //buff机制
    WCGActorBuffMgr _m_sBuffMgr;

    //属性机制
    WCGPropertyMgr _m_sPropertyMgr;

    //数值机制
    WCGValueMgr _m_sValueMgr;

    //操作信息
    WCGActorOperationInfo _m_oiOperationInfo;

    //基础属性
    WCGPropertyContainer _m_sBasicProperty;

    //对应的地图刷新点
    WCGMobInstanceRef _m_mbMobInstanceRef;
    //对应的刷怪配表
    WCGMobRef _m_mbMobRef;

    //需要显示的额外信息
    LANRARIAActorTipInfo _m_tiTipInfo;

    //缩放变化控制器
    WCGActorScaleController _m_scScaleController;

    //是否震动中
    bool _m_bIsChged;
    //是否颜色变化中
    bool _m_bIsColorChged;
    //颜色变化持续时间
    float _m_fColorChgEndTime;
    
    //引用计数
    int _m_iReferenceCount;

    // 关联的军衔
    int _m_iMilitaryRank;

    //皮肤数据
    WCGSkinPropertyRefObj _m_dSkinPropertyInfo;

    public struct WCGOperationInfo
    {
        public WCGActorLogic actorLogic;
        public WCGActorOperation actorOperation;
    }
    /// <summary>
    /// 数值变化监听
    /// </summary>
    public Action<EWCGValueType, long> ValueTypeChg;
    /// <summary>
    /// BUFF变化监听
    /// </summary>
    public Action BuffChg;
    /// <summary>
    /// 当前面朝的方向
    /// </summary>
    DLMapPos _m_vForward = new DLMapPos(0, 1);
    /// <summary>
    /// 出生地点
    /// </summary>
    DLMapPos _m_vBirthPos = new DLMapPos();
    /// <summary>
    /// 是否显示显示
    /// </summary>
    bool _m_bVisable = true;
    /// <summary>
    /// 阵营类型
    /// </summary>
    EWCGRelationType _m_eGroupType = EWCGRelationType.ALLY;

    /// <summary>
    /// 临时容器 推挤缓存
    /// </summary>
    List<WCGPointInfo> _m_lTmpPushList = new List<WCGPointInfo>();


    /// <summary>
    /// Full constructor with spawn point and mob row; it always runs InitData, which also queues
    /// view creation when the level's model type is not NONE.
    /// </summary>
    private WCGActorLogic(long _sid, WCGBattleTeam _team,
        WCGMobInstanceRef _mobObj, WCGMobRef _mobRef,
        WCGActorRefObj _refData, int _level, long _skinPropertyID)
    {
        InitData(_sid, _team, _refData, _level, _mobObj, _mobRef, _skinPropertyID);
    }

    /// <summary>
    /// Same as the full constructor but with no spawn point or mob row, so aiId and defenceAiId
    /// fall back to the level config.
    /// </summary>
    private WCGActorLogic(long _sid, WCGBattleTeam _team,
        WCGActorRefObj _refData, int _level, long _skinPropertyID)
    {
        InitData(_sid, _team, _refData, _level,
            null, null, _skinPropertyID);
    }

    private WCGActorLogic(long _sid, WCGBattleTeam _team,
        WCGMobInstanceRef _mobObj, WCGMobRef _mobRef,
        WCGActorRefObj _refData, int _level, bool _needCreateView, long _skinPropertyID)
    {
        // The flag chooses between InitData, which queues a view, and InitOnlyData, which leaves
        // ActorView null and the model type and index unset; in this class only the InitOnlyData
        // factory calls this constructor, and it passes false.
        if (_needCreateView)
        {
            InitData(_sid, _team, _refData, _level, _mobObj, _mobRef, _skinPropertyID);
        }
        else
        {
            InitOnlyData(_sid, _team, _refData, _level, _mobObj, _mobRef, _skinPropertyID);
        }
    }

    /// <summary>
    /// 预先初始化单位缓存
    /// </summary>
    /// <param name="_sid"></param>
    /// <param name="_refData"></param>
    /// <param name="_level"></param>
    /// <returns></returns>
    public static WCGActorLogic PreInit(long _sid, WCGBattleTeam _team,
        WCGActorRefObj _refData, int _level, long _skinPropertyID)
    {
        // The returned unit has config, level, AI preload and group type set but no managers or
        // state machines; InitLogic must run before anything reads properties, position or state.
        WCGActorLogic logic = new WCGActorLogic(_sid, _team, _refData, _level, _skinPropertyID);
        return logic;
    }

    /// <summary>
    /// 预先初始化单位缓存
    /// </summary>
    /// <param name="_sid"></param>
    /// <param name="_refData"></param>
    /// <param name="_level"></param>
    /// <returns></returns>
    public static WCGActorLogic PreInit(long _sid, WCGBattleTeam _team,
        WCGMobInstanceRef _mobObj, WCGMobRef _mobRef, WCGActorRefObj _refData, int _level, long _skinPropertyID)
    {
        // Same as the other PreInit, but keeps the spawn point and mob row, which later override
        // AI ids, add mob properties and drive birth and death extras.
        WCGActorLogic logic = new WCGActorLogic(_sid, _team, _mobObj, _mobRef, _refData, _level, _skinPropertyID);
        return logic;
    }

    /// <summary>
    /// 初始化干员数据 但是不做表现层数据初始化
    /// </summary>
    public static WCGActorLogic InitOnlyData(long _sid, WCGBattleTeam _team,
        WCGMobInstanceRef _mobObj, WCGMobRef _mobRef,
        WCGActorRefObj _refData, int _level, long _skinPropertyID)
    {
        // Goes through the flag constructor with false, so no view is pooled or scheduled and only
        // the data side of the unit is set up.
        WCGActorLogic logic = new WCGActorLogic(_sid, _team, _mobObj, _mobRef,
            _refData, _level, false, _skinPropertyID);

        return logic;
    }

    /// <summary>
    /// 中心位置
    /// </summary>
    /// <value>The center position.</value>
    public DLMapPos CenterPos
    {
        // Reads the current position state, so it throws a null reference until InitLogic or
        // fromInerActor has created the position machine; logic code reads position through this
        // instead of caching it.
        get { return PosMechine.curState.Pos; }
    }
    /// <summary>
    /// 视图位置
    /// </summary>
    public Vector3 ViewPos
    {
        get
        {
            // Without a view the position is computed from map coordinates; with one, the view's
            // own RealPos is returned, so effects and sounds placed with ViewPos follow the shown
            // model.
            if (ActorView == null)
            {
                Vector3 _returnPos;
                // When no battle stage instance exists, ToVector3(0) is used instead of the battle
                // map.
                if (_AWCGGStageBattle.instance != null)
                {
                    _returnPos = CenterPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map);
                }
                else
                {
                    _returnPos = CenterPos.ToVector3(0);
                }
                if (_m_sActorRef != null)
                {
                    // An odd footprint shifts the point by half a unit on that axis: width 3 adds
                    // 0.5 to x, while width 2 leaves x unchanged; length does the same on z.
                    if ((_m_sActorRef.width % 2) != 0)
                    {
                        _returnPos.x += 0.5f;
                    }
                    if ((_m_sActorRef.length % 2) != 0)
                    {
                        _returnPos.z += 0.5f;
                    }
                }

                return _returnPos;
            }
            else
            {
                return ActorView.RealPos;
            }
        }
    }

    /// <summary>
    /// 枪械专属视图中心位置
    /// </summary>
    public Vector3 getCenterViewPos(WCGBattleMapMgr _map)
    {
        // Applies the same odd width and length half-unit shift as ViewPos, but always starts from
        // map coordinates on the given map and never from the view.
        Vector3 _returnPos = CenterPos.ToVector3(_map);
        if (_m_sActorRef != null)
        {
            if ((_m_sActorRef.width % 2) != 0)
            {
                _returnPos.x += 0.5f;
            }
            if ((_m_sActorRef.length % 2) != 0)
            {
                _returnPos.z += 0.5f;
            }
        }

        return _returnPos;
    }

    /// <summary>
    /// 所属阵营ID
    /// </summary>
    /// <value>The group I.</value>
    public int GroupID
    {
        // Group id of the real team; a team change made through SetTeam shows up in RelationTeam,
        // not here.
        get { return _m_sTeam.GroupObj.id; }
    }
    /// <summary>
    /// 当前面朝的方向
    /// </summary>
    public DLMapPos Forward
    {
        get { return _m_vForward; }
    }

    /// <summary>
    /// 出生地点
    /// </summary>
    public DLMapPos BirthPos
    {
        get { return _m_vBirthPos; }
    }

    /// <summary>
    /// 单位的AI逻辑
    /// </summary>
    public WCGActorAI AI
    {
        get { return _m_sAI; }
    }

    /// <summary>
    /// AI数值管理
    /// </summary>
    public WCGAIValueMgr aiValueMgr { get { return _m_vmAIValueMgr; } }

    /// <summary>
    /// 数值机制
    /// </summary>
    public WCGValueMgr valueMgr { get { return _m_sValueMgr; } }

    /// <summary>
    /// 单位显示
    /// </summary>
    /// <value>The actor view.</value>
    public WCGActorView ActorView
    {
        get { return _m_sActorView; }
        set { _m_sActorView = value; }
    }

    /// <summary>
    /// 状态机
    /// </summary>
    public WCGActionMechine StateMechine
    {
        get { return _m_sStateMechine; }
    }

    /// <summary>
    /// 位置状态机
    /// </summary>
    public WCGPositionMechine PosMechine
    {
        get { return _m_sPosMechine; }
    }
    /// <summary>
    /// 基础属性组件
    /// </summary>
    public WCGPropertyContainer basicPropertyContainer
    {
        get { return _m_sBasicProperty; }
    }
    /// <summary>
    /// 所属队伍
    /// </summary>
    /// <value>The belong team.</value>
    public WCGBattleTeam BelongTeam
    {
        get { return _m_sTeam; }
    }

    /// <summary>
    /// 刷新点数据
    /// </summary>
    public WCGMobInstanceRef mobInstanceRef { get { return _m_mbMobInstanceRef; } }

    /// <summary>
    /// 怪物的刷新流程数据
    /// </summary>
    public WCGMobRef mobRef { get { return _m_mbMobRef; } }

    /// <summary>
    /// 晋阶数据
    /// </summary>
    public WCGCardUpRefObj cardUpObj
    {
        get { return _m_sActorCardUpRef; }
    }

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool visable
    {
        get { return _m_bVisable; }
    }

    /// <summary>
    /// 阵营类型
    /// </summary>
    public EWCGRelationType GroupType
    {
        get { return _m_eGroupType; }
    }

    /// <summary>
    /// 阵营关系队伍 使用此队伍来判断关系等
    /// </summary>
    public WCGBattleTeam RelationTeam
    {
        // A buff installed through SetTeam overrides the real team for relation checks. BelongTeam
        // still returns _m_sTeam, so resources, statistics and team modifiers stay with the
        // original team.
        get { return _m_sBuffTeam != null ? _m_sBuffTeam : _m_sTeam; }
    }

    /// <summary>
    /// 忽略碰撞
    /// </summary>
    public bool IgnoreCollide
    {
        get
        {
            // True when the config says so, or while any buff keeps ignoreCollideCount above zero;
            // MoveTo and DeployTeleportTo pass it into the walkable check of the target cell.
            return _m_sActorRef.ignore_collide || _m_sBuffMgr.ignoreCollideCount > 0;
        }
    }

    /// <summary> 
    /// 英雄对应配置
    /// </summary>
    public WCGActorRefObj ActorRef
    {
        get { return _m_sActorRef; }
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int level
    {
        get { return _m_iLevel; }
    }

    /// <summary>
    /// 展示等级
    /// </summary>
    public int showLevel
    {
        get
        {
            // Adds the quality row's level bonus for display only: level 10 with quality_lv_add 2
            // shows 12, while level stays 10 for the config lookups.
            return _m_iLevel + (_m_sActorRef.qualityRef == null ? 0 : _m_sActorRef.qualityRef.quality_lv_add);
        }
    }

    /// <summary>
    /// 对应等级的配置
    /// </summary>
    public WCGActorLevel ActorLevel
    {
        get { return _m_sActorLevel; }
    }

    /// <summary>
    /// 单位技能逻辑
    /// </summary>
    public WCGActorSkillMgr SkillMgr
    {
        get { return _m_sSkillMgr; }
    }

    /// <summary>
    /// BUFF机制
    /// </summary>
    public WCGActorBuffMgr BuffMgr
    {
        get { return _m_sBuffMgr; }
    }

    /// <summary>
    /// 单位的操作信息(轮盘开启，下单后置为None)
    /// </summary>
    public WCGActorOperationInfo OperationInfo
    {
        get { return _m_oiOperationInfo; }
    }

    /// <summary>
    /// 发射物机制。以Owner为发射物中心数据进行处理
    /// </summary>
    public WCGActorLogic Owner
    {
        get { return _m_sOwner; }
    }

    /// <summary>
    /// 嘲讽
    /// </summary>
    public BuffObj TauntBuff
    {
        get { return _m_sTauntBuff; }
    }

    /// <summary>
    /// 优先攻击
    /// </summary>
    public BuffObj PriorTarBuff
    {
        get { return _m_sPriorTarBuff; }
    }

    /// <summary>
    /// 主力路线
    /// </summary>
    public BuffObj mainPathBuff { get { return _m_sMainPathBuff; } }

    /// <summary>
    /// 归属队伍
    /// </summary>
    public BuffObj TeamBuff
    {
        get { return _m_sTeamBuff; }
    }

    /// <summary>
    /// 模型 
    /// </summary>
    public BuffObj ModelBuff
    {
        get { return _m_sModelBuff; }
    }

    /// <summary>
    /// 对象的唯一sid
    /// </summary>
    public long Sid
    {
        get { return _m_lSid; }
    }

    /// <summary>
    /// 引用计数
    /// </summary>
    public int ReferenceCount { get { return _m_iReferenceCount; } }

    /// <summary>
    /// 提示信息数据
    /// </summary>
    public LANRARIAActorTipInfo tipInfo { get { return _m_tiTipInfo; } }

    /// <summary> 
    /// 皮肤数据
    /// </summary>
    public WCGSkinPropertyRefObj SkinPropertyInfo { get { return _m_dSkinPropertyInfo; } }

    /// <summary>
    /// 模型缩放
    /// </summary>
    public float additionModelScale { get { return GetProperty(EWCGPropertyType.MODEL_SCALE) / 10000f; } }

    /// <summary>
    /// AI表
    /// </summary>
    public int aiId
    {
        get
        {
            // A non-zero new_ai_id on the mob row overrides the level's aiId, and zero means use
            // the level config; checkAndLoadAI and fromInerActor both fetch whichever id this
            // returns.
            if (_m_mbMobRef != null && _m_mbMobRef.new_ai_id != 0)
            {
                return _m_mbMobRef.new_ai_id;
            }
            return ActorLevel.aiId;
        }
    }

    /// <summary>
    /// 防守AI表
    /// </summary>
    public int defenceAiId
    {
        get
        {
            // Same override rule as aiId, applied to the defence AI.
            if (_m_mbMobRef != null && _m_mbMobRef.new_defence_ai_id != 0)
            {
                return _m_mbMobRef.new_defence_ai_id;
            }
            return ActorLevel.defence_ai_id;
        }
    }

    /// <summary>
    /// 攻击力
    /// </summary>
    public long attack { get { return GetProperty(EWCGPropertyType.ATK) * (10000 + GetProperty(EWCGPropertyType.ATK_PER)) / 10000; } }

    /// <summary>
    /// 法术强度
    /// </summary>
    public long pow { get { return GetProperty(EWCGPropertyType.POW) * (10000 + GetProperty(EWCGPropertyType.POW_PER)) / 10000; } }

    /// <summary>
    /// 物理护盾
    /// </summary>
    public long armor { get { return GetProperty(EWCGPropertyType.ARMOR) * (10000 + GetProperty(EWCGPropertyType.ARMOR_PER)) / 10000; } }

    /// <summary>
    /// 魔法护盾
    /// </summary>
    public long magic_armor { get { return GetProperty(EWCGPropertyType.MAGIC_ARMOR) * (10000 + GetProperty(EWCGPropertyType.MAGIC_ARMOR_PER)) / 10000; } }

    /// <summary>
    /// 实际移动速度
    /// </summary>
    public long move_speed
    {
        get
        {
            // Flat base plus flat bonus, scaled by a percentage in ten-thousandths, then clamped
            // at 0. MOVE_SPEED 300, ADD_MOVE_SPEED 100 and MOVE_SPEED_PER 5000 give 400 * 15000 /
            // 10000 = 600, while a per value of -20000 gives -400, which becomes 0. attack, pow,
            // armor and magic_armor use the same ten-thousandths scaling without the clamp.
            long _speed = (GetProperty(EWCGPropertyType.MOVE_SPEED) + GetProperty(EWCGPropertyType.ADD_MOVE_SPEED)) * (10000 + GetProperty(EWCGPropertyType.MOVE_SPEED_PER)) / 10000;
            if (_speed < 0)
            {
                _speed = 0;
            }
            return _speed;
        }
    }

    /// <summary>
    /// 实际攻击速度
    /// 负数代表间隔。
    /// </summary>
    public long atk_speed
    {
        get
        {
            // A non-negative ATK_SPEED becomes a value that falls as speed grows: 0 gives 10000,
            // 10000 gives 5000 and 30000 gives 2500, in integer division. A negative value raises
            // it linearly instead: -2000 gives 12000. The result is passed to getActionTime and
            // getSkillRollingTime.
            long _realAtkSpeed = GetProperty(EWCGPropertyType.ATK_SPEED);
            if (_realAtkSpeed >= 0)
            {
                return 100000000 / (10000 + _realAtkSpeed);
            }
            return 10000 - _realAtkSpeed;
        }
    }

    /// <summary>
    /// 实际半径
    /// </summary>
    public long radius
    {
        // Config radius is scaled by MODEL_SCALE in ten-thousandths: radius 50 with MODEL_SCALE
        // 2000 gives 50 * 12000 / 10000 = 60.
        get { return _m_sActorRef.radius * (10000 + GetProperty(EWCGPropertyType.MODEL_SCALE)) / 10000; }
    }

    /// <summary>
    /// 重量 和技能属性
    /// </summary>
    public int weight
    {
        // Config weight plus the WEIGHT property, capped at int.MaxValue before the cast;
        // DeployTeleportTo hands this to PushActor.
        get { return (int)Mathf.Min(int.MaxValue, _m_sActorRef.weight + GetProperty(EWCGPropertyType.WEIGHT)); }
    }

    /// <summary>
    /// 模型缩放
    /// </summary>
    public long modelScaleInt
    {
        get { return _m_sActorLevel.model_scale * (10000 + GetProperty(EWCGPropertyType.MODEL_SCALE) / 10000); }
    }

    /// <summary>
    /// 模型缩放
    /// </summary>
    public float modelScale
    {
        // Both the level model_scale and the MODEL_SCALE property are ten-thousandths: model_scale
        // 10000 with MODEL_SCALE 2000 gives 1.0 * 1.2 = 1.2. _refreshActorViewScale and
        // operationGridScreenPos use this value.
        get { return ((float)_m_sActorLevel.model_scale / 10000) * (1 + (float)GetProperty(EWCGPropertyType.MODEL_SCALE) / 10000); }
    }

    /// <summary>
    /// 特效缩放
    /// </summary>
    public float sfxScale
    {
        // sfx_size in ten-thousandths times the same MODEL_SCALE factor as modelScale, so effects
        // grow with the model: sfx_size 5000 with MODEL_SCALE 2000 gives 0.5 * 1.2 = 0.6.
        get { return ((float)_m_sActorRef.sfx_size / 10000) * (1 + (float)GetProperty(EWCGPropertyType.MODEL_SCALE) / 10000); }
    }

    /// <summary>
    /// 初始化数据 但是不做表现层数据初始化
    /// </summary>
    /// <param name="_sid"></param>
    /// <param name="_team"></param>
    /// <param name="_refData"></param>
    /// <param name="_level"></param>
    /// <param name="_mobObj"></param>
    /// <param name="_mobRef"></param>
    void InitOnlyData(long _sid, WCGBattleTeam _team, WCGActorRefObj _refData,
        int _level, WCGMobInstanceRef _mobObj, WCGMobRef _mobRef, long _skinPropertyID)
    {
        // Copies ids and config rows only: no model type or index and no view, and every manager
        // stays null until InitLogic or fromInerActor runs.
        _m_lSid = _sid;
        _m_sActorRef = _refData;
        _m_iLevel = _level;
        // A level of zero or below means the battle stage level is used, so _team and its
        // BattleMgr must be non-null here; every level-dependent row below is looked up with the
        // resolved level.
        if (_m_iLevel <= 0)
        {
            _m_iLevel = _team.BattleMgr.battleStageLevel;
        }
        // Looks up the skin row for the given id; later code treats a null result as no skin and
        // falls back to the plain config everywhere.
        _m_dSkinPropertyInfo = _m_sActorRef.getSkinPropertyInfo(_skinPropertyID);
        _m_sActorLevel = _refData.GetLevelInfo(_m_iLevel);
        _m_sActorCardUpRef = _refData.getCardUpLevelRef(_m_iLevel);

        _m_sTeam = _team;
        _m_mbMobInstanceRef = _mobObj;
        _m_mbMobRef = _mobRef;

        //添加显示变量属性
        _m_tiTipInfo = new LANRARIAActorTipInfo();

        _m_vmAIValueMgr = new WCGAIValueMgr();

        // Runs after the level row and the mob row are stored, because aiId and defenceAiId read
        // both.
        checkAndLoadAI(_team, _m_sActorLevel);

        // Needs _m_sTeam set above; classifies the unit as ALLY, FRIEND or ENEMY relative to the
        // local SelfTeam.
        RefreshGroupType();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData(long _sid, WCGBattleTeam _team, WCGActorRefObj _refData, int _level,
        WCGMobInstanceRef _mobObj, WCGMobRef _mobRef, long _skinPropertyID)
    {
        // Does the same data setup as InitOnlyData, plus the model type and index, which pick the
        // pooled view that _initView requests.
        _m_lSid = _sid;
        _m_sActorRef = _refData;
        _m_iLevel = _level;
        if (_m_iLevel <= 0)
        {
            _m_iLevel = _team.BattleMgr.battleStageLevel;
        }
        _m_dSkinPropertyInfo = _m_sActorRef.getSkinPropertyInfo(_skinPropertyID);
        _m_sActorLevel = _refData.GetLevelInfo(_m_iLevel);
        _m_sActorCardUpRef = _refData.getCardUpLevelRef(_m_iLevel);
        _m_sTeam = _team;
        _m_mbMobInstanceRef = _mobObj;
        _m_mbMobRef = _mobRef;
        _m_eModelType = _m_sActorLevel.model_type;
        // A skin supplies its own model index, otherwise the level row does, and both honour the
        // low-clarity setting; SetModel repeats this rule when a model buff is removed.
        _m_sModelIndex = _m_dSkinPropertyInfo == null ? _m_sActorLevel.getModelIdx(WCGGameSetting.instance.usingLowActorClarity) : _m_dSkinPropertyInfo.getModelIdx(WCGGameSetting.instance.usingLowActorClarity);

        //添加显示变量属性
        _m_tiTipInfo = new LANRARIAActorTipInfo();
        _m_vmAIValueMgr = new WCGAIValueMgr();

        checkAndLoadAI(_team, _m_sActorLevel);

        RefreshGroupType();

        //改成异步初始化
        if (_m_sActorLevel.model_type != EWCGModelType.NONE)
        {
            // _initView is deferred through a mono task instead of running here, so ActorView is
            // still null right after construction; units whose level model type is NONE never get
            // a view.
            WCGCommonActionMonoTask.dealAction(_initView);
        }
    }

    /// <summary>
    /// 检查并加载AI
    /// </summary>
    public void checkAndLoadAI(WCGBattleTeam _team, WCGActorLevel _actorLevel)
    {
        // Returns quietly when the level row, the team or its battle manager is missing, so a unit
        // built without them simply has no preloaded AI.
        if (_actorLevel == null)
        {
            return;
        }

        if (_team == null || _team.BattleMgr == null)
        {
            return;
        }

        // Preloads both AI ids with a null callback; fromInerActor later fetches the same ids from
        // this PreloadMgr with GetAI.
        _team.BattleMgr.PreloadMgr.loadAI(aiId, null);
        _team.BattleMgr.PreloadMgr.loadAI(defenceAiId, null);
    }

    /// <summary>
    /// 初始化所有逻辑
    /// </summary>
    /// <param name="_pos">Position.</param>
    /// <param name="_ai">AI.</param>
    public void InitLogic(DLMapPos _pos, WCGMainAIRef _ai, WCGMainAIRef _defenceAi, WCGActorLogic _owner,
        EWCGActorOpState _defaultOpState, int _deep, long _timeline)
    {
        // Builds every runtime part of the unit, and later steps read what earlier ones created.
        // The owner gains a reference here, which discardData or setOwner releases.
        _m_sOwner = _owner;
        if (_m_sOwner != null)
        {
            _m_sOwner.AddReference();
        }
        // Initial facing points from the spawn cell toward the map centre: spawning at (2, 10) on
        // a map whose centre is (10, 10) gives a forward of (8, 0).
        _m_vForward.set(_m_sTeam.BattleMgr.Map.CenterPos.x - _pos.x, _m_sTeam.BattleMgr.Map.CenterPos.z - _pos.z);
        _m_vBirthPos.set(_pos);
        // The rank is the stack count of the configured rank buff on the team's first actor that
        // matches condition_actor; with no such actor the rank is 0, and the rank row and its
        // modifiers below depend on it.
        WCGActorLogic masterLogic = _m_sTeam.ActorMgr.getFirstActor(_m_sActorLevel.condition_actor);
        _m_iMilitaryRank = masterLogic != null ? masterLogic.GetBuffLayer(WCGSingleton<WCGRefCoreMgr>.instance.general.military_rank_buff_id) : 0;

        // Operation info is created fresh by every InitLogic; discardData only resets it.
        _m_oiOperationInfo = new WCGActorOperationInfo(this);

        // True only if a view already exists at this point; otherwise _initView places the view at
        // CenterPos when it runs.
        if (_m_sActorView != null)
        {
            _m_sActorView.setPosition(_pos);
            _m_sActorView.setDirection(_m_vForward.ToVector3(0));
        }

        _m_sPropertyMgr = new WCGPropertyMgr();//属性机制

        WCGMilitaryRank lvMilitaryRank = _m_sActorLevel.getMilitaryRank(_m_iMilitaryRank);

        //基础属性
        _m_sBasicProperty = new WCGPropertyContainer();
        // Basic properties stack config, level, skin, card-up and, when present, mob and rank
        // modifiers; addModifier is called with null when there is no skin or no card-up row.
        _m_sBasicProperty.addModifier(_m_sActorRef.property);
        _m_sBasicProperty.addModifier(_m_sActorLevel.addition_property);
        _m_sBasicProperty.addModifier(_m_dSkinPropertyInfo == null ? null : _m_dSkinPropertyInfo.addition_property);
        _m_sBasicProperty.addModifier(_getLevelAddProperty());
        if (_m_mbMobRef != null)
        {
            _m_sBasicProperty.addModifier(_m_mbMobRef.addition_property);
            // The mob's team_property goes into the shared team container and is taken out again
            // in discardData, keeping team totals balanced per unit.
            _m_sTeam.teamPropertyContainer.addModifier(_m_mbMobRef.team_property);
        }
        if (lvMilitaryRank != null)
        {
            _m_sBasicProperty.addModifier(lvMilitaryRank.property_list);
        }
        // Three containers are registered in this order: basic, buff, then skill; initProperties
        // below runs only after all three are in.
        _m_sPropertyMgr.regPropertyContainer(_m_sBasicProperty);

        //BUFF机制
        _m_sBuffMgr = new WCGActorBuffMgr(this);
        _m_sPropertyMgr.regPropertyContainer(_m_sBuffMgr.PropertyContainer);

        //技能属性
        _m_sSkillMgr = new WCGActorSkillMgr(this);
        // Skills come from the level row first and then from the rank row, both through AddSkill;
        // fromInerActor uses initAddSkill for the same lists.
        for (int i = 0; i < _m_sActorLevel.skill_info_list.Count; i++)
        {
            WCGActorSkill _skill = _m_sActorLevel.skill_info_list[i];
            _m_sSkillMgr.AddSkill(_skill.skillId, _skill.level);
        }
        if (lvMilitaryRank != null)
        {
            for (int i = 0; i < lvMilitaryRank.skill_info_list.Count; i++)
            {
                WCGActorSkill _skill = lvMilitaryRank.skill_info_list[i];
                _m_sSkillMgr.AddSkill(_skill.skillId, _skill.level);
            }
        }
        _m_sPropertyMgr.regPropertyContainer(_m_sSkillMgr.property);

        // OnPropertyChange is subscribed only after the initial calculation, so the first fill of
        // values cannot reach it; the explicit MODEL_SCALE call further down covers the initial
        // view scale.
        _m_sPropertyMgr.initProperties();
        _m_sPropertyMgr.propertyChgDelegate = (Action<EWCGPropertyType, long>)Delegate.Combine(_m_sPropertyMgr.propertyChgDelegate, new Action<EWCGPropertyType, long>(OnPropertyChange));
        // Config, level and skin team modifiers are added here, and discardData removes the same
        // three.
        _m_sTeam.teamPropertyContainer.addModifier(_m_sActorRef.team_property);
        _m_sTeam.teamPropertyContainer.addModifier(_m_sActorLevel.team_property);
        _m_sTeam.teamPropertyContainer.addModifier(_m_dSkinPropertyInfo == null ? null : _m_dSkinPropertyInfo.team_property);

        // The value manager is created only once the property manager has all containers
        // registered and initialised.
        _m_sValueMgr = new WCGValueMgr(this);//数值机制

        _m_sStateMechine = new WCGActionMechine(this);//状态机
        // The idle action state comes from a shared cache and is bound to this unit at _timeline
        // before it becomes the first state.
        IdleActionState _state = WCGSingleton<WCGIdleActionStateCache>.instance.popItem();
        _state.createInfo(this, _timeline);
        _m_sStateMechine.ResetToState(null, _state);

        _m_sPosMechine = new WCGPositionMechine(this);//位置机制
        // The position state starts idle at the spawn cell, and CenterPos returns this state's
        // position from now on.
        _m_sPosMechine.EnterState(new IdlePosSate(_pos, _timeline), _timeline);

        // The AI receives a unit whose properties, values, action state and position state all
        // exist by this point.
        _m_sAI = new WCGActorAI(this, _ai, _defenceAi, _defaultOpState);//决策AI
        // Triggers by hand the scale refresh that the property subscription would otherwise only
        // run on a later change.
        OnPropertyChange(EWCGPropertyType.MODEL_SCALE, 0);//模型缩放
        // Registering with the team is the last step, so the team receives the unit only after
        // every part above exists.
        _m_sTeam.AddActor(this, _deep, _timeline);
    }

    /// <summary>
    /// 初始化视图
    /// </summary>
    void _initView()
    {
        // Takes a pooled view keyed by config, level, model type, model index and skin, and names
        // it Actor[group id] : [config id] : [sid].
        _m_sActorView = _m_sTeam.BattleMgr.actorCacheMgr.popItem(_m_sActorRef, level, _m_sActorLevel,
            _m_eModelType, _m_sModelIndex, _m_dSkinPropertyInfo);
        _m_sActorView.Init(this, additionModelScale);
        _m_sActorView.SetName(string.Format("Actor[{0}] : [{1}] : [{2}]", _m_sTeam.GroupObj.id, _m_sActorRef.id, Sid));
        _m_sActorView.setAlpha(1);

        // If the position machine exists, the view snaps to CenterPos; this handles views created
        // after InitLogic, which only positions a view that already existed.
        if (_m_sActorView != null)
        {
            if (PosMechine != null)
            {
                _m_sActorView.setPosition(CenterPos);
            }
            _m_sActorView.setVisable(_m_bVisable);
        }
    }

    /// <summary>
    /// 设置属于信的队伍
    /// </summary>
    /// <param name="_team"></param>
    public void setBelongTeam(WCGBattleTeam _team)
    {
        // A null team is ignored; otherwise the group type is recomputed and passed on to the view
        // if there is one.
        if (_team == null)
        {
            return;
        }

        _m_sTeam = _team;

        RefreshGroupType();

        if (_m_sActorView != null)
        {
            _m_sActorView.setGroupType(_m_eGroupType);
        }
    }

    /// <summary>
    /// 设置或更换Owner
    /// </summary>
    /// <param name="_owner"></param>
    public void setOwner(WCGActorLogic _owner)
    {
        // Keeps reference counts balanced: the previous owner loses one reference before the new
        // owner gains one, and passing null just releases the old owner.
        if (_m_sOwner != null)
        {
            _m_sOwner.DelReference();
        }
        _m_sOwner = _owner;
        if (_m_sOwner != null)
        {
            _m_sOwner.AddReference();
        }
    }

    /// <summary>
    /// 设置缩小尺寸
    /// </summary>
    public void setScaleChg(float _scale, float _time)
    {
        // Pops a scale controller from the shared cache on first use; discardView returns it to
        // the cache.
        if (_m_scScaleController == null)
        {
            _m_scScaleController = WCGSingleton<WCGActorScaleControllerCache>.instance.popItem();
        }
        // A request more than 0.01 above the current target is ignored: with a target of 0.9, a
        // request of 0.95 is dropped and 0.8 is applied.
        if (_scale - _m_scScaleController.targetScale > 0.01f)
        {
            return;
        }
        if (_m_scScaleController != null)
        {
            _m_scScaleController.setScale(_scale, _time);
        }
    }

    /// <summary>
    /// 做缩放变化，根据血量变化
    /// </summary>
    public void doScaleChg(float _hpRate)
    {
        // A hit_max_x_rate near zero turns off the hit squash for this unit.
        if (ActorRef.hit_max_x_rate < 0.0001f)
        {
            return;
        }

        // Damage fraction relative to hit_max_hp_rate, clamped to 0..1: a hit of 0.1 of max HP
        // with hit_max_hp_rate 0.2 gives 0.5.
        float _hpDealRate = _hpRate / ActorRef.hit_max_hp_rate;
        if (_hpDealRate > 1)
        {
            _hpDealRate = 1;
        }
        if (_hpDealRate < 0)
        {
            _hpDealRate = 0;
        }
        float _targetScale = (ActorRef.hit_max_x_rate - ActorRef.hit_min_x_rate) * _hpDealRate + ActorRef.hit_min_x_rate;
        if (_targetScale < ActorRef.hit_max_x_rate)
        {
            _targetScale = ActorRef.hit_max_x_rate;
        }
        // The duration is 0.1 plus hit_max_time_delay scaled by the same ratio, so bigger hits
        // last longer: a delay of 0.4 at ratio 0.5 gives 0.3.
        float _timeChg = 0.1f;
        _timeChg = _m_sActorRef.hit_max_time_delay * _hpDealRate + _timeChg;
        // The target scale and duration go to WCGActorScaleChgMonoTask together with this unit,
        // outside the logic step.
        WCGActorScaleChgMonoTask.dealAction(_targetScale, _timeChg, this);
    }

    /// <summary>
    /// 做颜色变化
    /// </summary>
    public void doHitColorChg()
    {
        // Tints only when a view exists: ENEMY units use the enemy hit colour and all others the
        // friend one. The end time is real time, not timeline, and ViewTickFrame resets the tint
        // to white after it.
        if (_m_sActorView != null)
        {
            if (_m_eGroupType == EWCGRelationType.ENEMY)
            {
                _m_sActorView.setColor(WCGGameCommonInfo.instance.obj.enemyHitColor);
            }
            else
            {
                _m_sActorView.setColor(WCGGameCommonInfo.instance.obj.friendHitColor);
            }
            _m_bIsColorChged = true;
            _m_fColorChgEndTime = Time.realtimeSinceStartup + WCGGameCommonInfo.instance.obj.hitColorChgTime;
        }
    }

    /// <summary>
    /// 获取等级加成属性
    /// </summary>
    WCGPropertyModifier _getLevelAddProperty()
    {
        // Card-up additions exist only when the config has a card-up row for this level; null is
        // returned otherwise.
        if (_m_sActorCardUpRef != null)
        {
            return _m_sActorCardUpRef.addition_property;
        }
        return null;
    }

    /// <summary>
    /// 胜利
    /// </summary>
    public void Victory(long _timeline)
    {
        // _timeline is not used; the view work runs later on a mono task, which stops the
        // selection animation and sets the animation speed to 0.
        WCGCommonActionMonoTask.dealAction(_onVictory);
    }
    protected void _onVictory()
    {
        if (_m_sActorView != null)
        {
            _m_sActorView.unSelectOrUnAvailableAnim();
            _m_sActorView.ChageAnimSpeed(0);
        }
    }
    /// <summary>
    /// 失败
    /// </summary>
    public void Defeat(long _timeline)
    {
        // Also deferred to a mono task; plays the death effect at ViewPos, using the skin's
        // replacement when a skin is set.
        WCGCommonActionMonoTask.dealAction(_onDefeat);
    }
    protected void _onDefeat()
    {
        if (_m_sActorView != null)
        {
            _m_sActorView.unSelectOrUnAvailableAnim();
        }
        //死亡特效
        WCGPlayTimerSfxMonoTask.dealAction(ViewPos, getReplaceSfxIDForSkin(_m_sActorRef.death_sfx_id), BelongTeam);
    }

    /// <summary>
    /// 逻辑销毁
    /// </summary>
    public void discardData()
    {
        // Undoes InitLogic's side effects. It stops position and AI, removes every team modifier
        // this unit added, resets operation info, clears buffs and skills, and releases the owner
        // reference. Each manager is null-checked first.
        if (_m_sPosMechine != null)
        {
            _m_sPosMechine.discard();
        }
        if (AI != null)
        {
            AI.discard();
        }
        if (_m_sTeam != null)
        {
            _m_sTeam.teamPropertyContainer.removeModifier(_m_sActorRef.team_property);
            _m_sTeam.teamPropertyContainer.removeModifier(_m_sActorLevel.team_property);
            _m_sTeam.teamPropertyContainer.removeModifier(_m_dSkinPropertyInfo == null ? null : _m_dSkinPropertyInfo.team_property);
            if (_m_mbMobRef != null)
            {
                _m_sTeam.teamPropertyContainer.removeModifier(_m_mbMobRef.team_property);
            }
        }
        if (_m_oiOperationInfo != null)
        {
            _m_oiOperationInfo.reset();
        }
        if (_m_sBuffMgr != null)
        {
            _m_sBuffMgr.Clear();
        }
        if (_m_sSkillMgr != null)
        {
            _m_sSkillMgr.Clear();
        }
        if (_m_sOwner != null)
        {
            _m_sOwner.DelReference();
        }
        // The field is cleared after DelReference, so a second discardData call does not release
        // the owner again.
        _m_sOwner = null;
    }

    /// <summary>
    /// 销毁视图对象
    /// </summary>
    public void discardView()
    {
        // Returns the view and the scale controller to their pools and clears both fields; logic
        // data is not touched, so discardData is a separate call.
        if (_m_sActorView != null)
        {
            _m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem(_m_sActorView);
        }
        _m_sActorView = null;
        if (_m_scScaleController != null)
        {
            WCGSingleton<WCGActorScaleControllerCache>.instance.pushBackCacheItem(_m_scScaleController);
        }
        _m_scScaleController = null;
    }

    /// <summary>
    /// 单位显示帧处理
    /// </summary>
    public void ViewTickFrame(Vector3 _cameraCenterPos, double _time)
    {
        // Render-time tick driven by a double time: tip timeouts are checked first. When a view
        // exists, PosMechine.TickFrame then supplies the position passed to the view's Update.
        _viewCheckClockTip(_time);
        _viewCheckTimelineTip(_time);
        _viewCheckSkillReleaseShowTip(_time);
        if (_m_sActorView != null)
        {
            Vector3 _pos = PosMechine.TickFrame(_time);
            _m_sActorView.Update(_cameraCenterPos, _pos, _time);
        }

        // While the scale controller is changing, the view is rescaled every frame; _m_bIsChged
        // then allows one more refresh after it stops, so the final scale is applied.
        if (_m_scScaleController != null && _m_scScaleController.isChging)
        {
            _refreshActorViewScale();
            _m_bIsChged = true;
        }
        else if (_m_bIsChged)
        {
            _refreshActorViewScale();
            _m_bIsChged = false;
        }

        // Resets the hit tint started by doHitColorChg once its real-time end has passed.
        if (_m_bIsColorChged)
        {
            if (Time.realtimeSinceStartup >= _m_fColorChgEndTime)
            {
                if (_m_sActorView != null)
                {
                    _m_sActorView.setColor(Color.white);
                }
                _m_bIsColorChged = false;
            }
        }
    }

    /// <summary>
    /// 单位逻辑帧处理
    /// </summary>
    public void logicTickFrame(long _timeline)
    {
        // Timeline counterpart of the view checks: it expires tip data in _m_tiTipInfo on the
        // logic side without touching the view.
        _logicCheckClockTip(_timeline);
        _logicCheckTimelineTip(_timeline);
        _logicCheckSkillReleaseTip(_timeline);
    }

    /// <summary>
    /// 设置是否显示
    /// </summary>
    /// <param name="_visable"></param>
    public void setVisable(bool _visable)
    {
        // Does nothing when the value is unchanged; otherwise the flag is stored now and the view
        // is updated later on a mono task.
        if (_m_bVisable == _visable)
        {
            return;
        }
        _m_bVisable = _visable;
        WCGCommonActionMonoTask.dealAction(_refreshVisable);
    }
    protected void _refreshVisable()
    {
        // Only ENEMY and ALLY units can be hidden; any other group type, such as FRIEND, is forced
        // back to visible before the view is told.
        if (_m_eGroupType != EWCGRelationType.ENEMY &&
            _m_eGroupType != EWCGRelationType.ALLY)
        {
            _m_bVisable = true;
        }
        if (_m_sActorView != null)
        {
            _m_sActorView.setVisable(_m_bVisable);
        }
    }

    /// <summary>
    /// 检查操作信息
    /// </summary>
    public void checkOperation(long _timeline)
    {
        // Needs the operation info that InitLogic or fromInerActor creates.
        _m_oiOperationInfo.checkEnd(_timeline);
    }

    /// <summary>
    /// 设置TD UI大小
    /// </summary>
    public void setTDUIScale(float _scale)
    {
        if (_m_sActorView != null)
        {
            _m_sActorView.setTDUIScale(_scale);
        }
    }

    /// <summary>
    /// 刷新队伍类型
    /// </summary>
    void RefreshGroupType()
    {
        // Classification is from the local player's side. If the unit's team is SelfTeam it is
        // ALLY, if SelfTeam's group counts the team's group id as a friend it is FRIEND, and
        // anything else is ENEMY. doHitColorChg and _refreshVisable read the result.
        if (BelongTeam.BattleMgr.SelfTeam == BelongTeam)
        {
            _m_eGroupType = EWCGRelationType.ALLY;
        }
        else if (BelongTeam.BattleMgr.SelfTeam.GroupObj.isFriend(BelongTeam.GroupObj.id))
        {
            _m_eGroupType = EWCGRelationType.FRIEND;
        }
        else
        {
            _m_eGroupType = EWCGRelationType.ENEMY;
        }
    }

    /// <summary>
    /// 获取刷新配置表中 巡逻点
    /// </summary>
    public DLMapPos getPosByIndex(int _index)
    {
        // Returns null for units without a spawn point, or when _index is at or past the end of
        // the patrol list.
        if (_m_mbMobInstanceRef == null)
        {
            return null;
        }
        if (_index >= _m_mbMobInstanceRef.patrolPos.Count)
        {
            return null;
        }
        return _m_mbMobInstanceRef.patrolPos[_index];
    }

    /// <summary>
    /// Moves a unit that _fromActor shoves aside. The travel time uses the faster of the two move
    /// speeds, falling back to 100 when both are 0: a distance value of 500 at speed 250 takes 500
    /// * 1000 / 250 = 2000.
    /// </summary>
    void _confirmPush(WCGActorLogic _fromActor, DLMapPos _pos, long _timeline)
    {
        DLMapPos _curPos = CenterPos;
        long _speed = _fromActor.move_speed > move_speed ? _fromActor.move_speed : move_speed;
        if (_speed <= 0)
        {
            _speed = 100;
        }
        long _costTime = DLMapPos.Distance(_curPos, _pos).v * 1000 / _speed;
        long _endTime = _timeline + _costTime;
        // Only the position machine changes; the pushed unit's action state stays as it was.
        PosMechine.EnterState(new PushPosState(_curPos, _pos, _timeline, _endTime), _timeline);
    }

    /// <summary>
    /// Like _confirmPush, but the caller gives the duration directly instead of it being derived
    /// from speed.
    /// </summary>
    void _confirmKnock(DLMapPos _pos, int _processTimeMS, long _timeline)
    {
        long _endTime = _timeline + _processTimeMS;
        DLMapPos _curPos = CenterPos;
        PosMechine.EnterState(new PushPosState(_curPos, _pos, _timeline, _endTime), _timeline);
    }

    /// <summary>
    /// 移动到目标位置
    /// </summary>
    /// <param name="_pos">Position.</param>
    /// <param name="_speed">定点速度 内部处理</param>
    public bool MoveTo(DLMapPos _pos, long _speed, long _timeline)
    {
        // A non-positive speed fails at once and changes nothing.
        if (_speed <= 0)
        {
            return false;
        }

        DLMapPos _curPos = CenterPos;
        WCGPointInfo _curPointInfo = _m_sTeam.BattleMgr.Map.GetPointInfo(_curPos);
        WCGPointInfo _tarPointInfo = _m_sTeam.BattleMgr.Map.GetPointInfo(_pos.x, _pos.z);
        DLMapPos _offsetPos = _pos - _curPos;
        try
        {
            // If the target cell is walkable from the current height, nothing is pushed. Otherwise
            // PushActor tries to clear a chain of cells into _m_lTmpPushList, and if that fails
            // the move fails.
            if (_tarPointInfo.walkable(_curPointInfo.height, 0, _m_sActorRef.move_type, IgnoreCollide))
            {
                //原来的单位棋盘占点 依次后移
            }
            else if (WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.PushActor(_m_sTeam.BattleMgr.Map, this, _offsetPos, _m_lTmpPushList))
            {
                // Walks the push chain from its start: the unit on cell i is shoved into cell i-1,
                // so for cells [A, B, C] the unit on B moves to A and the unit on C to B.
                // Buildings are never shoved, and the list is reused by every call.
                WCGPointInfo _tmpLastPoint = _m_lTmpPushList[0];//记录最后一个点
                WCGPointInfo _tmpNextPoint = null;//记录后一个点
                WCGActorLogic _pushedActor;//记录被推动的怪物
                for (int i = 1, _len = _m_lTmpPushList.Count; i < _len; i++)
                {
                    _tmpNextPoint = _m_lTmpPushList[i];
                    _pushedActor = _tmpNextPoint.getActor(ActorRef.move_type);
                    if (_pushedActor != null && _pushedActor.ActorRef.actor_type != EWCGActorType.BUILDING)
                    {
                        _pushedActor._confirmPush(this, _tmpLastPoint.Pos, _timeline);
                    }
                    _tmpLastPoint = _tmpNextPoint;
                }
            }
            else
            {
                return false;
            }

            //计算时间
            long _costTime = DLMapPos.Distance(_curPos, _pos).v * 1000 / _speed;
            // The duration is the distance value times 1000 over speed: a distance value of 300 at
            // speed 150 ends 2000 after _timeline.
            long _endTime = _timeline + _costTime;

            // Both machines switch together: a pooled MoveActionState for the action and a
            // MovePosState for the position, over the same start and end time.
            MoveActionState _state = WCGSingleton<WCGMoveActionStateCache>.instance.popItem();
            _state.createInfo(this, _timeline, _endTime, (int)_speed, _pos - _curPos);
            _m_sStateMechine.TransToState(this, _state);
            _m_sPosMechine.EnterState(new MovePosState(_curPos, _pos, _timeline, _endTime), _timeline);

            // Facing changes only for a real displacement, so a zero-length move, such as the one
            // resumePos issues, keeps the old forward vector.
            if (_pos.equals(_curPos) == false)
            {
                _m_vForward.set(_pos.x - _curPos.x, _pos.z - _curPos.z);
            }

            return true;
        }
        catch (Exception e)
        {
            // Any exception during the move is logged, and the method falls through to return
            // false.
            Debug.LogException(e);
        }

        return false;
    }

    /// <summary>
    /// 击飞到某点
    /// </summary>
    /// <param name="_pos"></param>
    /// <param name="_knockPathList"> 撞上怪物的击飞队列（包括英雄自身站着的点 </param>
    /// <param name="_timeMS"></param>
    /// <param name="_timeline"></param>
    public bool KnockTo(DLMapPos _pos, List<WCGPointInfo> _knockPathList, int _timeMS, long _timeline)
    {
        // A null target fails, but a null or empty path returns true without moving the unit or
        // changing its state.
        if (object.ReferenceEquals(null, _pos))
        {
            return false;
        }
        if (_knockPathList == null || _knockPathList.Count <= 0)
        {
            return true;
        }

        WCGPointInfo _tmpLastPoint = _knockPathList[0];//记录最后一个点
        WCGPointInfo _tmpNextPoint = null;//记录后一个点
        WCGActorLogic _pushedActor;//记录被推动的怪物
        // Does the same shove-back walk as MoveTo, but shoved units use _confirmKnock with the
        // caller's _timeMS, so all of them arrive at the same end time.
        for (int i = 1; i < _knockPathList.Count; i++)
        {
            _tmpNextPoint = _knockPathList[i];
            _pushedActor = _tmpNextPoint.getActor(ActorRef.move_type);
            if (_pushedActor != null && _pushedActor.ActorRef.actor_type != EWCGActorType.BUILDING)
            {
                _pushedActor._confirmKnock(_tmpLastPoint.Pos, _timeMS, _timeline);
            }
            _tmpLastPoint = _tmpNextPoint;
        }

        MoveActionState _state = WCGSingleton<WCGMoveActionStateCache>.instance.popItem();
        // Speed is passed as -1, and the end time comes straight from _timeMS instead of from
        // distance.
        _state.createInfo(this, _timeline, _timeline + _timeMS, -1, _pos - CenterPos);
        _m_sStateMechine.TransToState(this, _state);
        _m_sPosMechine.EnterState(new PushPosState(CenterPos, _pos, _timeline, _timeline + _timeMS), _timeline);

        if (_pos.equals(CenterPos) == false)
        {
            _m_vForward.set(_pos.x - CenterPos.x, _pos.z - CenterPos.z);
        }

        return true;
    }

    /// <summary>
    /// 瞬移到某点
    /// </summary>
    /// <param name="_pos"></param>
    /// <param name="_timeline"></param>
    public bool TeleportTo(DLMapPos _pos, List<WCGPointInfo> _knockPathList, int _knockMoveTimeMS, long _timeline)
    {
        // Follows the same null and empty-path rules and shove-back walk as KnockTo, but the unit
        // itself jumps at once: TeleportPosState starts and ends at _timeline, and the action
        // state is left alone.
        if (object.ReferenceEquals(null, _pos))
        {
            return false;
        }
        if (_knockPathList == null || _knockPathList.Count <= 0)
        {
            return true;
        }

        WCGPointInfo _tmpLastPoint = _knockPathList[0];//记录最后一个点
        WCGPointInfo _tmpNextPoint = null;//记录后一个点
        WCGActorLogic _pushedActor;//记录被推动的怪物
        for (int i = 1; i < _knockPathList.Count; i++)
        {
            _tmpNextPoint = _knockPathList[i];
            _pushedActor = _tmpNextPoint.getActor(ActorRef.move_type);
            if (_pushedActor != null && _pushedActor.ActorRef.actor_type != EWCGActorType.BUILDING)
            {
                _pushedActor._confirmKnock(_tmpLastPoint.Pos, _knockMoveTimeMS, _timeline);
            }
            _tmpLastPoint = _tmpNextPoint;
        }

        _m_sPosMechine.EnterState(new TeleportPosState(_pos, _timeline, _timeline), _timeline);
        if (_pos.equals(CenterPos) == false)
        {
            _m_vForward.set(_pos.x - CenterPos.x, _pos.z - CenterPos.z);
        }

        return true;
    }

    /// <summary>
    /// 部署至某点
    /// </summary>
    public void DeployTo(DLMapPos _pos, DLMapPos _deployPos, int _deep, long _timeline)
    {
        // Teleports with the level's deploy skill, then switches the AI to BATTLE and clears its
        // last target. It then cancels any pending hero skill use on a mono task and sets the path
        // to _deployPos. These steps run whatever DeployTeleportTo returns.
        DeployTeleportTo(_pos, _deep, _timeline, _m_sActorLevel.deploy_skill_id);

        AI.setOpState(EWCGActorOpState.BATTLE, _timeline);
        AI.resetLastTarget();
        WCGCommonActionMonoTask.dealAction(() => WCGSingleton<WCGUseHeroSkill>.instance.cancelUseSkill(this));
        setDeployPos(_deployPos);
    }

    /// <summary>
    /// 部署至某点
    /// </summary>
    public void RecycleTo(DLMapPos _pos, int _deep, long _timeline)
    {
        // Mirrors DeployTo, but uses the recycle skill and the DEFENCE state, and sets no deploy
        // path.
        DeployTeleportTo(_pos, _deep, _timeline, _m_sActorLevel.recycle_skill_id);

        AI.setOpState(EWCGActorOpState.DEFENCE, _timeline);
        AI.resetLastTarget();
        WCGCommonActionMonoTask.dealAction(() => WCGSingleton<WCGUseHeroSkill>.instance.cancelUseSkill(this));
    }

    /// <summary>
    /// 恢复位置
    /// </summary>
    public void resumePos(long _timeline)
    {
        // Issues a zero-length MoveTo on the current cell, which succeeds if that cell is walkable
        // or can be cleared by pushing. Otherwise one empty expanded point is looked up and the
        // unit is shoved there with _confirmPush; if none exists, an error is logged.
        if (!MoveTo(CenterPos, 100, _timeline))
        {
            DLMapPos _cachePos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(BelongTeam.BattleMgr.Map, CenterPos, ActorRef.move_type);
            if (object.ReferenceEquals(null, _cachePos))
            {
                Debug.LogError("Resume Position Error!!!");
            }
            else
            {
                _confirmPush(this, _cachePos, _timeline);
            }
        }
    }

    /// <summary>
    /// 部署时 设置部署点
    /// </summary>
    public void setDeployPos(DLMapPos _pos)
    {
        // Needs the AI created by InitLogic or fromInerActor.
        AI.ActorPath.refressPath(_pos);
    }

    /// <summary>
    /// 部署时瞬移到某点（有特殊判定
    /// </summary>
    /// <param name="_pos"></param>
    /// <param name="_timeline"></param>
    public bool DeployTeleportTo(DLMapPos _pos, int _deep, long _timeline, long _skillId = 0)
    {
        // Staying on the same cell returns true at once, with no birth effect, no skill and no
        // state change.
        DLMapPos _curPos = CenterPos;
        if (_curPos.x == _pos.x && _curPos.z == _pos.z)
        {
            return true;
        }

        WCGPointInfo _curPointInfo = _m_sTeam.BattleMgr.Map.GetPointInfo(_curPos);
        WCGPointInfo _tarPointInfo = _m_sTeam.BattleMgr.Map.GetPointInfo(_pos.x, _pos.z);
        // Unlike MoveTo, this push passes the unit's weight, the target cell and the direction
        // from the current cell to the target.
        WCGBattleMapExpandFieldDealer.WCGDirInfo _dirInfo = WCGBattleMapExpandFieldDealer.getDirection(_curPos, _pos);
        try
        {
            if (_tarPointInfo.walkable(_curPointInfo.height, 0, _m_sActorRef.move_type, IgnoreCollide))
            {
                //原来的单位棋盘占点 依次后移
            }
            else if (WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.PushActor(_m_sTeam.BattleMgr.Map, this, weight, _pos, _dirInfo, _m_lTmpPushList))
            {
                WCGPointInfo _tmpLastPoint = _m_lTmpPushList[0];//记录最后一个点
                WCGPointInfo _tmpNextPoint = null;//记录后一个点
                WCGActorLogic _pushedActor;//记录被推动的怪物
                for (int i = 1, _len = _m_lTmpPushList.Count; i < _len; i++)
                {
                    _tmpNextPoint = _m_lTmpPushList[i];
                    _pushedActor = _tmpNextPoint.getActor(ActorRef.move_type);
                    if (_pushedActor != null && _pushedActor.ActorRef.actor_type != EWCGActorType.BUILDING)
                    {
                        _pushedActor._confirmPush(this, _tmpLastPoint.Pos, _timeline);
                    }
                    _tmpLastPoint = _tmpNextPoint;
                }
            }
            else
            {
                Debug.LogError("Teleport Fail!!!");
                return false;
            }


            // The birth effect is centred on the footprint: width 3 adds (3 % 2) / 2 = 0.5 on x,
            // and width 4 adds 0.
            if (ActorRef.birth_sfx_id != 0)
            {
                Vector3 _birthPos = _pos.ToVector3(BelongTeam.BattleMgr.Map);
                _birthPos.x += ((float)ActorRef.width % 2f) / 2f;
                _birthPos.z += ((float)ActorRef.length % 2f) / 2f;
                WCGPlayTimerSfxMonoTask.dealAction(_birthPos, getReplaceSfxIDForSkin(ActorRef.birth_sfx_id), BelongTeam);
            }

            //处理瞬移回来直接释放技能
            if (!_dealSkillForSelf(_skillId, _deep, _timeline))
            {
                // Reached when no deploy or recycle skill was cast (id 0, silenced, or not found);
                // the action state then goes back to the machine's default state.
                _m_sStateMechine.TransToState(this, _m_sStateMechine.getDefaultState(_timeline));
            }

            // Entered after the skill, so it replaces the IdlePosSate that doSkillAction sets; the
            // final position state is the teleport to _pos.
            _m_sPosMechine.EnterState(new TeleportPosState(_pos, _timeline, _timeline), _timeline);

            if (_pos.equals(_curPos) == false)
            {
                _m_vForward.set(_pos.x - _curPos.x, _pos.z - _curPos.z);
            }

            return true;
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }

        return false;
    }

    /// <summary>
    /// 造成技能
    /// </summary>
    /// <param name="_skillObj"></param>
    /// <param name="_tarInfo"></param>
    public bool dealSkill(ActorSkillObj _skillObj, _AWCGAIBasicTarInfo _tarInfo, int _deep, long _timeline)
    {
        // Needs both a skill and a target. The action time is derived from atk_speed; a positive
        // value plays an attack action, and the skill effect is activated either way.
        if (_tarInfo == null || _skillObj == null)
        {
            return false;
        }

        //属性阶段
        int _atkTimeMS = _skillObj.getActionTime(atk_speed);
        if (_atkTimeMS > 0)
        {
            doSkillAction(_skillObj, _atkTimeMS, _skillObj.getSkillRollingTime(atk_speed), _tarInfo.tarPos, _timeline);
        }

        // ActiveEffect receives the same action time, which is 0 when no attack action was played.
        _skillObj.ActiveEffect(_tarInfo, _atkTimeMS, _timeline);

        //额外提示效果
        if (_skillObj.skillLevel != null && _skillObj.skillLevel.skill_rolling_time != 0 && _m_tiTipInfo != null)
        {
            // Only skills with a non-zero rolling time show a release tip; the tick checks expire
            // it later.
            _m_tiTipInfo.showSkillReleaseTip(_skillObj.skillLevel.skill_rolling_time, _timeline, _skillObj.skillLevel.skill_rolling_ui_type);
        }

        return true;
    }

    /// <summary>
    /// 做释放技能动作
    /// </summary>
    public void doSkillAction(ActorSkillObj actorSkill, int _actionTime, int _skillRollingTime, DLMapPos _pos, long _timeline)
    {
        // Turns toward the target cell if it differs and resets the action machine to a pooled
        // AttackState with ResetToState, where MoveTo uses TransToState. It then stops movement by
        // entering an idle position state at the current cell.
        if (actorSkill == null)
        {
            return;
        }

        DLMapPos _curPos = CenterPos;
        if (_pos.equals(_curPos) == false)
        {
            _m_vForward.set(_pos.x - _curPos.x, _pos.z - _curPos.z);
        }

        AttackState _state = WCGSingleton<WCGAttackActionStateCache>.instance.popItem();
        _state.createInfo(this, actorSkill.skillRef, actorSkill.Level, _timeline, _actionTime, _skillRollingTime);
        _m_sStateMechine.ResetToState(this, _state);
        _m_sPosMechine.EnterState(new IdlePosSate(_curPos, _timeline), _timeline);
    }

    public void OnPropertyChange(EWCGPropertyType _type, long _value)
    {
        // MODEL_SCALE only schedules a view rescale and is not passed to the value manager; every
        // other property change is forwarded there.
        if (_type == EWCGPropertyType.MODEL_SCALE)
        {
            WCGCommonActionMonoTask.dealAction(_refreshActorViewScale);
            return;
        }

        _m_sValueMgr.OnPropertyChange(_type, _value);
    }
    protected void _refreshActorViewScale()
    {
        if (_m_sActorView != null)
        {
            float _curModelScale = modelScale;
            if (_m_scScaleController != null)
            {
                // With a scale controller, the first scale argument is multiplied by curScale and
                // the second by its inverse: curScale 1.25 gives 1.25 and 0.8 times modelScale,
                // with sfxScale passed alongside.
                _m_sActorView.setScale(_curModelScale * _m_scScaleController.curScale, _curModelScale * (1f / _m_scScaleController.curScale), sfxScale);
            }
            else
            {
                _m_sActorView.setScale(_curModelScale, sfxScale);
            }
        }
    }

    /// <summary>
    /// 伤害
    /// </summary>
    public void Injured(WCGActorLogic _caster, long _value, EWCGDmgType _dmgType,
        EWCGAttackType _attackType, bool _hit, bool _absorb, bool _crit, bool _dodge,
        bool _statistics, int _deep, long _timeline)
    {
        // Steps run in a fixed order: dodge, crit, statistics, defence, hit triggers, parry,
        // shield, HP loss, damage triggers, lifesteal, then death. Dead units ignore further
        // damage, and IsDeath is also true before InitLogic.
        if (IsDeath())
        {
            return;
        }
        bool _isCrit = false;
        if (_dodge)
        {
            long _dodgeValue = GetProperty(EWCGPropertyType.DODGE_V) - _caster.GetProperty(EWCGPropertyType.HIT_V);
            long _dodgePer = GetProperty(EWCGPropertyType.DODGE_PER) - _caster.GetProperty(EWCGPropertyType.HIT_PER);
            // Dodge chance in ten-thousandths. With DODGE_V - HIT_V = 2000 and DODGE_PER - HIT_PER
            // = 1000, it is (2000 + 1000 * 12000) / 12000 = 1000 in integer maths. That value is
            // compared with a roll from BattleMgr.Random(10000, _timeline).
            long _dodgeRate = (_dodgeValue + _dodgePer * (10000 + _dodgeValue)) / (10000 + _dodgeValue);
            if (_dodgeRate > 0)
            {
                int _randDodge = _m_sTeam.BattleMgr.Random(10000, _timeline);
                if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
                {
                    StringLog.AddLog(_timeline, "计算闪避结果:" + _randDodge + "闪避概率:" + _dodgeRate);
                }
                // A dodge ends the hit with no damage, crit or hit triggers. DUDGE fires on this
                // unit and BE_DUDGE on the caster, and DODGE and BEDODGE are recorded when
                // _statistics is false.
                if (_randDodge < _dodgeRate)
                {
                    WCGActorLogicShowSpecialHurtInfoMonoTask.dealAction(this, EWCGSpecialHurtTipType.DODGE);
                    WCGActorLogicShowSpecialHurtInfoMonoTask.dealAction(_caster, EWCGSpecialHurtTipType.BEDODGE);
                    ActorInfoLog.AddLog(_timeline, this, _caster, ActorInfoLog.LogType.DODGE);
                    Trigger(EWCGSkillTriggerType.DUDGE, new WCGAITarAllInfoInstance(_caster), null, _deep, _timeline);
                    _caster.Trigger(EWCGSkillTriggerType.BE_DUDGE, new WCGAITarAllInfoInstance(this), null, _deep, _timeline);
                    //统计
                    if (!_statistics)
                    {
                        _caster.BelongTeam.DataAnalysisMgr.addActorDataVal(_caster, EWCGActorDataAnalysisType.BEDODGE, _value);
                        BelongTeam.DataAnalysisMgr.addActorDataVal(this, EWCGActorDataAnalysisType.DODGE, _value);
                    }
                    return;
                }
            }
            //特殊闪避 高度差判定
            short _casterPos = _m_sTeam.BattleMgr.Map.getPointHeight(_caster.CenterPos);
            short _selfPos = _m_sTeam.BattleMgr.Map.getPointHeight(CenterPos);
            // A second, separate dodge roll, also only when _dodge is true. It applies when both
            // units move on GROUND and this unit stands at least injury_dodge_height above the
            // caster, rolling against injury_height_dodge_chance.
            if ((_selfPos - _casterPos) >= WCGSingleton<WCGRefCoreMgr>.instance.general.injury_dodge_height
                && _caster.ActorRef.move_type == EWCGMoveType.GROUND
                && ActorRef.move_type == EWCGMoveType.GROUND)
            {
                int _rand = _m_sTeam.BattleMgr.Random(10000, _timeline);
                if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
                {
                    StringLog.AddLog(_timeline, "计算高度差闪避结果:" + _rand + "闪避概率:" + WCGSingleton<WCGRefCoreMgr>.instance.general.injury_height_dodge_chance);
                }
                if (_rand < WCGSingleton<WCGRefCoreMgr>.instance.general.injury_height_dodge_chance)
                {
                    WCGActorLogicShowSpecialHurtInfoMonoTask.dealAction(this, EWCGSpecialHurtTipType.DODGE);
                    WCGActorLogicShowSpecialHurtInfoMonoTask.dealAction(_caster, EWCGSpecialHurtTipType.BEDODGE);
                    ActorInfoLog.AddLog(_timeline, this, _caster, ActorInfoLog.LogType.DODGE);
                    Trigger(EWCGSkillTriggerType.DUDGE, new WCGAITarAllInfoInstance(_caster), null, _deep, _timeline);
                    _caster.Trigger(EWCGSkillTriggerType.BE_DUDGE, new WCGAITarAllInfoInstance(this), null, _deep, _timeline);
                    //统计
                    if (!_statistics)
                    {
                        _caster.BelongTeam.DataAnalysisMgr.addActorDataVal(_caster, EWCGActorDataAnalysisType.BEDODGE, _value);
                        BelongTeam.DataAnalysisMgr.addActorDataVal(this, EWCGActorDataAnalysisType.DODGE, _value);
                    }
                    return;
                }
            }
        }
        // Crit is skipped while any buff keeps cannotCrit above zero; the rate uses the same
        // formula as dodge, with the caster's CRIT values minus this unit's CRIT_DEF values.
        if (_crit && BuffMgr.cannotCrit <= 0)
        {
            long _critValue = _caster.GetProperty(EWCGPropertyType.CRIT_V) - GetProperty(EWCGPropertyType.CRIT_DEF_V);
            long _critPer = _caster.GetProperty(EWCGPropertyType.CRIT_PER) - GetProperty(EWCGPropertyType.CRIT_DEF_PER);
            long _critRate = (_critValue + _critPer * (10000 + _critValue)) / (10000 + _critValue);
            if (_critRate > 0)
            {
                int _randCrit = _m_sTeam.BattleMgr.Random(10000, _timeline);
                if (_randCrit < _critRate)
                {
                    ActorInfoLog.AddLog(_timeline, this, _caster, ActorInfoLog.LogType.CRIT);
                    // Crit multiplier in ten-thousandths: CRIT_DMG_PER 5000 against
                    // CRIT_DMG_DEF_PER 2000 gives 10000 + 5000 * 8000 / 10000 = 14000. It is
                    // raised to min_crit_damage if lower, so 1000 raw damage becomes 1400.
                    long _damageRate = 10000 + (_caster.GetProperty(EWCGPropertyType.CRIT_DMG_PER) *
                        ((10000) - GetProperty(EWCGPropertyType.CRIT_DMG_DEF_PER))) / 10000;
                    _damageRate = Math.Max(_damageRate, WCGSingleton<WCGRefCoreMgr>.instance.general.min_crit_damage);
                    _isCrit = true;
                    _value = ((_value * _damageRate) / 10000);
                }
            }
        }
        // When _statistics is false, the raw damage before defence is recorded for both sides as
        // normal or crit.
        if (!_statistics)
        {
            _caster.BelongTeam.DataAnalysisMgr.addActorDataVal(_caster, (_isCrit ? EWCGActorDataAnalysisType.CRIT : EWCGActorDataAnalysisType.NORMAL_ATTACK), _value);
            BelongTeam.DataAnalysisMgr.addActorDataVal(this, (_isCrit ? EWCGActorDataAnalysisType.BECRIT : EWCGActorDataAnalysisType.BE_NORMAL_ATTACK), _value);
        }
        //计算防御
        long _realDmgValue = WCGBattleCommon.CalcDamage(_caster, this, _value, _dmgType, _attackType, _statistics);
        // _tarValue keeps the damage after defence but before any shield reduces _realDmgValue;
        // the shield and HP statistics and the crit number use it.
        long _tarValue = _realDmgValue;

        // HIT_SUC and BE_HIT_SUC, the hit effect and the hit sound fire even when the defence
        // result is 0 or the unit goes on to parry.
        if (_hit)
        {
            WCGEffectVariableInfo _variable = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
            _variable.addObj(EWCGEffectVariableType.DMG, _realDmgValue);
            _caster.Trigger(EWCGSkillTriggerType.HIT_SUC, new WCGAITarAllInfoInstance(this), _variable, _deep, _timeline);
            Trigger(EWCGSkillTriggerType.BE_HIT_SUC, new WCGAITarAllInfoInstance(_caster), _variable, _deep, _timeline);
            WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_variable);
            _AWCGGStageBattle.instance.onActorInjuried(_caster, this);
            WCGShowBeDamageEffectsMonoTask.dealAction(this, WCGBattleCommon.GetDamageFactor(_caster.ActorRef.attack_type, ActorRef.defense_type));
            //播放受击音效
            WCGBattlePlayOneAudioMonoTask.dealAction(_caster.getReplaceAudioIDForSkin(WCGHitAudioMgr.instance.getDefenceAudioId(_caster.ActorRef.weapon_material_Type, ActorRef.body_material_Type)), null,
                ViewPos);
        }
        // Zero damage, or the unit having died during the hit triggers above, stops here before
        // parry and shield.
        if (_realDmgValue == 0 || IsDeath())
        {
            return;
        }

        //格挡
        if (BuffMgr.CheckParry(_dmgType, _deep, _timeline))
        {
            // Reached when CheckParry reports a parry: the whole hit is dropped and only the parry
            // statistics are kept.
            ActorInfoLog.AddLog(_timeline, this, _caster, ActorInfoLog.LogType.PARRY);
            if (!_statistics)
            {
                _caster.BelongTeam.DataAnalysisMgr.addActorDataVal(_caster, EWCGActorDataAnalysisType.BE_PARRY_DAMAGE, _realDmgValue);
                BelongTeam.DataAnalysisMgr.addActorDataVal(this, EWCGActorDataAnalysisType.PARRY_DAMAGE, _realDmgValue);
            }
            return;
        }

        //盾抵御
        if (BuffMgr.CheckShield(_dmgType, ref _realDmgValue, _deep, _timeline))
        {
            // Reached when CheckShield returns true, and the method returns with no HP loss. Any
            // reduction CheckShield makes to _realDmgValue by ref is otherwise carried into the HP
            // loss below.
            ActorInfoLog.AddLog(_timeline, this, _caster, ActorInfoLog.LogType.SHIELD);
            if (!_statistics)
            {
                _caster.BelongTeam.DataAnalysisMgr.addActorDataVal(_caster, EWCGActorDataAnalysisType.BE_SHIELD_OFFSET, _tarValue);
                BelongTeam.DataAnalysisMgr.addActorDataVal(this, EWCGActorDataAnalysisType.SHIELD_OFFSET, _tarValue);
            }
            return;
        }
        //扣除血量
        if (!_statistics)
        {
            _caster.BelongTeam.DataAnalysisMgr.addActorDataVal(_caster, EWCGActorDataAnalysisType.REMOVE_BLOOD, _tarValue);
            BelongTeam.DataAnalysisMgr.addActorDataVal(this, EWCGActorDataAnalysisType.BE_REMOVE_BLOOD, _tarValue);
        }
        // HP loss uses the value after any shield reduction, while the statistics just above use
        // _tarValue.
        _m_sValueMgr.RemoveHp(_realDmgValue);
        if (_hit)
        {
            WCGEffectVariableInfo _variable = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
            _variable.addObj(EWCGEffectVariableType.DMG, _realDmgValue);
            _caster.Trigger(EWCGSkillTriggerType.DAMAGE, new WCGAITarAllInfoInstance(this), _variable, _deep, _timeline);
            Trigger(EWCGSkillTriggerType.BE_DAMAGE, new WCGAITarAllInfoInstance(_caster), _variable, _deep, _timeline);

            if (_isCrit)
            {
                _caster.Trigger(EWCGSkillTriggerType.CRIT, new WCGAITarAllInfoInstance(this), _variable, _deep, _timeline);
                Trigger(EWCGSkillTriggerType.BE_CRIT, new WCGAITarAllInfoInstance(_caster), _variable, _deep, _timeline);
                // The floating crit number is _tarValue / 100, so 12345 is shown as 123.
                WCGActorLogicShowSpecialHurtInfoMonoTask.dealAction(this, EWCGSpecialHurtTipType.BECrit, Convert.ToString(_tarValue / 100));
                WCGActorLogicShowSpecialHurtInfoMonoTask.dealAction(_caster, EWCGSpecialHurtTipType.CRIT);
            }
            // The variable goes back to the pool only after the damage and crit triggers that
            // pass it.
            WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_variable);

            //计算应该缩放多少
            float _hpRate = (float)(((double)_realDmgValue) / ((double)_m_sValueMgr.MaxHP));
            // Squash strength follows the fraction of max HP this hit removed: 200 damage on 1000
            // max HP passes 0.2.
            doScaleChg(_hpRate);

            if (!_m_sActorRef.ignore_hit_chg_color)
            {
                // The tint is deferred to a mono task and skipped for configs with
                // ignore_hit_chg_color.
                WCGCommonActionMonoTask.dealAction(doHitColorChg);
            }
        }

        //计算吸血
        if (_absorb && !_caster.IsDeath())
        {
            // Lifesteal is the flat HP_STEAL plus a ten-thousandths share of the damage dealt: 800
            // damage with HP_STEAL_PER 1000 and HP_STEAL 0 heals 80. It goes through Heal with
            // _statistics true and is skipped if the caster is dead.
            long _healValue = _caster.GetProperty(EWCGPropertyType.HP_STEAL) + _realDmgValue * _caster.GetProperty(EWCGPropertyType.HP_STEAL_PER) / 10000;
            _caster.Heal(_caster, _healValue, true, _deep, _timeline);
        }
        //判定死亡
        if (_m_sValueMgr.HP <= 0)
        {
            WCGEffectVariableInfo _variable = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
            _variable.addObj(EWCGEffectVariableType.DMG, _realDmgValue);
            Trigger(EWCGSkillTriggerType.DYING, new WCGAITarAllInfoInstance(_caster), _variable, _deep, _timeline);
            WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_variable);
            // HP is checked again after DYING, because skills or buffs reacting to it can heal the
            // unit and so prevent Die.
            if (_m_sValueMgr.HP <= 0)
            {
                Die(_caster, true, _deep, _timeline);
            }
        }
    }

    /// <summary>
    /// 治疗
    /// </summary>
    public void Heal(WCGActorLogic _caster, long _value, bool _statistics, int _deep, long _timeline)
    {
        // Non-positive amounts, and units with banHealCount above zero, are ignored. The amount is
        // scaled by HEALED_PER in ten-thousandths before HEALED is added: 1000 with 2000 and 50
        // gives 1250. The HEAL and BE_HEAL triggers receive the modified amount.
        if (_value <= 0)
        {
            return;
        }
        if (BuffMgr.banHealCount > 0)
        {
            return;
        }
        long _healModify = _value * (10000 + GetProperty(EWCGPropertyType.HEALED_PER)) / 10000 + GetProperty(EWCGPropertyType.HEALED);
        _m_sValueMgr.AddHp(_healModify);
        if (!_statistics)
        {
            _caster.BelongTeam.DataAnalysisMgr.addActorDataVal(_caster, EWCGActorDataAnalysisType.HEAL, _healModify);
        }
        WCGEffectVariableInfo _variable = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
        _variable.addObj(EWCGEffectVariableType.HEAL, _healModify);
        _caster.Trigger(EWCGSkillTriggerType.HEAL, new WCGAITarAllInfoInstance(this), _variable, _deep, _timeline);
        Trigger(EWCGSkillTriggerType.BE_HEAL, new WCGAITarAllInfoInstance(_caster), _variable, _deep, _timeline);
        WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_variable);
    }

    /// <summary>
    /// 眩晕
    /// </summary>
    public void Control(WCGActorLogic _caster, EWCGControlState _state, int _duration, long _timeline)
    {
        // Control immunity from buffs blocks the control entirely. The action machine decides
        // whether it takes, with its end at _timeline + _duration, and only then is movement
        // stopped with an idle position state.
        if (_m_sBuffMgr.controlImmunityCount > 0)
        {
            return;
        }
        if (_m_sStateMechine.tryControl(_caster, _state, _timeline + _duration, _timeline))
        {
            _m_sPosMechine.EnterState(new IdlePosSate(CenterPos, _timeline), _timeline);
        }
    }

    /// <summary>
    /// 解除状态
    /// </summary>
    public void RemoveControl(long _stateBits, long _timeline)
    {
        _m_sStateMechine.RemoveControl(_stateBits, _timeline);
    }

    /// <summary>
    /// 技能释放被打断
    /// </summary>
    public void onSkillReleaseBreak()
    {
        // Acts only while a release tip is being shown and a view exists. It shows the break tip
        // on a mono task and extends the tip by release_skill_break_show_time. It then schedules a
        // task after that same delay that clears both the view tip and the tip data.
        if (_m_tiTipInfo != null)
        {
            if (!_m_tiTipInfo.needShowSkillRelease || _m_sActorView == null)
            {
                return;
            }

            // The view is checked again inside the task, because discardView can null it before
            // the task runs.
            WCGCommonActionMonoTask.dealAction(() =>
            {
                if (_m_sActorView == null)
                {
                    return;
                }
                _m_sActorView.showSkillBreakTip();
            });
            _m_tiTipInfo.setExtraShowTime(WCGSingleton<WCGRefCoreMgr>.instance.general.release_skill_break_show_time);
            ALMonoTaskMgr.instance.addMonoTask(
                ALCommonActionMonoTask.createCommonActionTask(() =>
                {
                    discardSkillReleaseTip();
                    _m_tiTipInfo.discardSkillReleaseTip();
                })
                , WCGSingleton<WCGRefCoreMgr>.instance.general.release_skill_break_show_time);
        }
    }

    /// <summary>
    /// 设置血量
    /// </summary>
    public void SetHP(WCGActorLogic _caster, long _value, int _deep, long _timeline)
    {
        // Sets HP directly. If HP drops to 0 or below on a living unit, DYING fires first, and, as
        // in Injured, Die runs only if HP is still not above 0.
        _m_sValueMgr.SetHp(_value);
        if (_m_sValueMgr.HP <= 0 && !IsDeath())
        {
            Trigger(EWCGSkillTriggerType.DYING, new WCGAITarAllInfoInstance(_caster), _deep, _timeline);
            if (_m_sValueMgr.HP <= 0)
            {
                Die(_caster, true, _deep, _timeline);
            }
        }
    }

    /// <summary>
    /// 单位出生
    /// </summary>
    public void OnBirth(int _deep, long _timeline)
    {
        // Mob spawn extras run first: the birth buffs, then the birth effects, aimed at the owner
        // when there is one and otherwise at the unit itself. The level's birth skill and the
        // BIRTH trigger follow, and the birth sound plays at ViewPos.
        if (_m_mbMobRef != null)
        {
            if (_m_mbMobRef.birth_buf_list.Count > 0)
            {
                _m_sBuffMgr.AddBuff(this, _m_mbMobRef.birth_buf_list, _deep, _timeline);
            }
            if (_m_mbMobRef.birth_effect_id.Count > 0)
            {
                EffectCommand.directDealEffectList(this, Owner == null ? (_AWCGAIBasicTarInfo)
                    new WCGAITarAllInfoInstance(this) : new WCGAITarAllInfoInstance(Owner),
                    _m_mbMobRef.birth_effect_id, _deep, _timeline);
            }
        }
        //出生技能
        _dealSkillForSelf(_m_sActorLevel.birth_skill_id, _deep, _timeline);
        Trigger(EWCGSkillTriggerType.BIRTH, new WCGAITarAllInfoInstance(this), _deep, _timeline);
        //播放出生语音
        WCGBattlePlayOneAudioMonoTask.dealAction(getReplaceAudioIDForSkin(ActorRef.birth_sound), null, ViewPos);
    }

    /// <summary>
    /// 给自己做技能
    /// </summary>
    /// <returns><c>true</c>, if self was dealt, <c>false</c> otherwise.</returns>
    /// <param name="_skillId">Skill identifier.</param>

    bool _dealSkillForSelf(long _skillId, int _deep, long _timeline)
    {
        // Returns false for id 0, while silenced, or when the skill manager has no castable entry,
        // which is logged. Otherwise the skill targets this unit and dealSkill's result is
        // returned, and DeployTeleportTo falls back to the default state on false.
        if (_skillId == 0)
        {
            return false;
        }

        if (BuffMgr.silenceCount > 0)
        {
            return false;
        }
        ActorSkillObj _skillObj = _m_sSkillMgr.GetCastSkillInfo(_skillId);
        if (_skillObj == null)
        {
            Debug.LogError("Can not find skill: " + _skillId + " for actor: " + ActorRef.id);
            return false;
        }
        return dealSkill(_skillObj, new WCGAITarInfoInstance(this), _deep, _timeline);
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public void Die(WCGActorLogic _caster, bool _triggerDeath, int _deep, long _timeline)
    {
        // A unit that is already dead or removed returns at once, so kill rewards and triggers
        // cannot run twice for one death.
        if (IsDeath())
        {
            return;
        }

        // A death skill with a positive action time makes the death state last that long and
        // activates the skill against the caster; otherwise the death state ends at _timeline. The
        // position state is set to NONE either way.
        ActorSkillObj _deathSkillObj = _m_sSkillMgr.GetCastSkillInfo(_m_sActorLevel.deathSkillId);
        int _actionTime = _deathSkillObj == null ? 0 : _deathSkillObj.getActionTime(atk_speed);

        //死亡后销毁位置机制
        _m_sPosMechine.EnterState(new NonePosSate(CenterPos, _timeline), _timeline);

        //播放死亡语音
        WCGBattlePlayOneAudioMonoTask.dealAction(getReplaceAudioIDForSkin(ActorRef.dead_sound), null, ViewPos);

        if (_actionTime > 0)
        {
            DeathState _deathState = WCGSingleton<WCGDeathActionStateCache>.instance.popItem();
            _deathState.createInfo(this, _timeline, _timeline + _actionTime);
            _m_sStateMechine.ResetToState(_caster, _deathState);
            _deathSkillObj.ActiveEffect(new WCGAITarInfoInstance(_caster), _deathSkillObj.getActionTime(atk_speed), _timeline);
        }
        else
        {
            DeathState _state = WCGSingleton<WCGDeathActionStateCache>.instance.popItem();
            _state.createInfo(this, _timeline, _timeline + _actionTime);
            _m_sStateMechine.ResetToState(_caster, _state);
        }

        if (_triggerDeath)
        {
            Trigger(EWCGSkillTriggerType.DEATH, new WCGAITarAllInfoInstance(_caster), _deep, _timeline);
        }

        // Kill notifications and the KILL trigger apply only when another unit did the killing.
        // Resources go out only when the relation check finds the two are enemies, to the killer's
        // team and camp and to the victim's own team and camp.
        if (_caster != this)
        {
            _m_sTeam.BattleMgr.onActorKilled(_caster, this, _timeline);
            _caster.BelongTeam.BattleTaskMgr.onActorKill(_caster, this, _timeline);
            if (WCGBattleCommon.IsRelationship(_caster, this, WCGResCommon.WCG_C_RELATION_ENEMY))
            {
                _caster._m_sTeam.ResourceMgr.AddResources(_m_sActorLevel.death_award_enemy, _timeline);
                _m_sTeam.ResourceMgr.AddResources(_m_sActorLevel.death_award_self, _timeline);
                _caster.BelongTeam.DataAnalysisMgr.onActorDie(_caster, this, _timeline);
                BelongTeam.DataAnalysisMgr.onActorDie(_caster, this, _timeline);
                //新增阵营资源概念 主要用于怪物掉落资源使用
                if (_caster._m_sTeam.campInfo != null)
                {
                    _caster._m_sTeam.campInfo.ResourceMgr.AddResources(_m_sActorLevel.death_award_enemy_camp, _timeline);
                }
                if (_m_sTeam.campInfo != null)
                {
                    _m_sTeam.campInfo.ResourceMgr.AddResources(_m_sActorLevel.death_award_self_camp, _timeline);
                }
            }
            _AWCGGStageBattle.instance.onActorKilled(_caster, this);
            _caster.Trigger(EWCGSkillTriggerType.KILL, new WCGAITarAllInfoInstance(this), _deep, _timeline);
        }

        if (_m_mbMobRef != null && _m_mbMobRef.death_effect_id.Count > 0)
        {
            EffectCommand.directDealEffectList(this, new WCGAITarAllInfoInstance(_caster),
                _m_mbMobRef.death_effect_id, _deep, _timeline);
        }

        // Buffs are cleared only after the DEATH trigger and the death effects have run, so those
        // still see them.
        _m_sBuffMgr.Clear();
        BelongTeam.BattleMgr.setLastCheckDieInfo(Sid);
    }

    /// <summary>
    /// 移除
    /// </summary>
    /// <param name="_timeline"></param>
    public void Remove(long _timeline)
    {
        //死亡后销毁位置机制
        _m_sPosMechine.EnterState(new NonePosSate(CenterPos, _timeline), _timeline);

        // Unlike Die, removal gives no triggers, rewards or effects: the position goes to NONE,
        // the action state to a fresh DisableState, and the buffs are cleared.
        _m_sStateMechine.ResetToState(null, new DisableState(this, _timeline));
        _m_sBuffMgr.Clear();
    }

    /// <summary>
    /// 检查时钟信息
    /// </summary>
    void _viewCheckClockTip(double _time)
    {
        // Past the tip's end time the view tip is dropped; before it, the view refreshes the tip.
        // The three view checks mirror the logic checks but take render time as a double.
        if (_time > _m_tiTipInfo.endClockTime)
        {
            discardClockTip();
            return;
        }
        if (_m_sActorView != null)
        {
            _m_sActorView.refreshClockTip(_time);
        }
    }
    /// <summary>
    /// 检查时间线信息
    /// </summary>
    void _viewCheckTimelineTip(double _time)
    {
        if (_time > _m_tiTipInfo.endTimelineTime)
        {
            discardTimelineTip();
            return;
        }
        if (_m_sActorView != null)
        {
            _m_sActorView.refreshTimelineTip(_time);
        }
    }
    /// <summary>
    /// 检查时间线信息
    /// </summary>
    void _viewCheckSkillReleaseShowTip(double _time)
    {
        if (_time > _m_tiTipInfo.endSkillReleaseTime)
        {
            discardSkillReleaseTip();
            return;
        }
        if (_m_sActorView != null)
        {
            _m_sActorView.refreshSkillRefreshTip(_time);
        }
    }

    /// <summary>
    /// 检查时钟信息
    /// </summary>
    void _logicCheckClockTip(long _timeline)
    {
        // The logic side only clears the tip data once the timeline passes its end time and never
        // touches the view.
        if (_timeline > _m_tiTipInfo.endClockTime)
        {
            _m_tiTipInfo.discardClockTip();
            return;
        }
    }
    /// <summary>
    /// 检查时间线信息
    /// </summary>
    void _logicCheckTimelineTip(long _timeline)
    {
        if (_timeline > _m_tiTipInfo.endTimelineTime)
        {
            _m_tiTipInfo.discardTimelineTip();
            return;
        }
    }
    /// <summary>
    /// 检查时间线信息
    /// </summary>
    void _logicCheckSkillReleaseTip(long _timeline)
    {
        if (_timeline > _m_tiTipInfo.endSkillReleaseTime)
        {
            _m_tiTipInfo.discardSkillReleaseTip();
            return;
        }
    }

    /// <summary>
    /// 放弃或销毁时钟信息
    /// </summary>
    public void discardClockTip()
    {
        if (_m_sActorView != null)
        {
            _m_sActorView.discardClockTip();
        }
    }
    /// <summary>
    /// 放弃或销毁时间线信息
    /// </summary>
    public void discardTimelineTip()
    {
        if (_m_sActorView != null)
        {
            _m_sActorView.discardTimelineTip();
        }
    }
    /// <summary>
    /// 放弃或销毁技能释放表现信息
    /// </summary>
    public void discardSkillReleaseTip()
    {
        if (_m_sActorView != null)
        {
            _m_sActorView.discardSkillReleaseShowTip();
        }
    }
    /// <summary>
    /// 改变队伍技能选择显示
    /// </summary>
    /// <param name="_show"></param>
    public void chgTeamSkillSelectShow(bool _show)
    {
        if (_m_sActorView != null)
        {
            _m_sActorView.chgTeamSkillSelectShow(_show);
        }
    }

    /// <summary>
    /// 触发
    /// </summary>
    public void Trigger(EWCGSkillTriggerType _type, _AWCGAIBasicTarInfo _target, int _deep, long _timeline)
    {
        // Each nested trigger adds one to the depth and stops once that would exceed
        // trigger_max_deep: with a cap of 5, a call at depth 4 runs at 5, and a call at depth 5
        // does nothing. This bounds chains in which a trigger deals damage that triggers again.
        // Skills are notified before buffs.
        int _tmpDeep = _deep + 1;
        if (_tmpDeep > WCGSingleton<WCGRefCoreMgr>.instance.general.trigger_max_deep)
        {
            return;
        }
        _m_sSkillMgr.Trigger(_type, _target, null, _tmpDeep, _timeline);
        _m_sBuffMgr.Trigger(_type, _target, null, _tmpDeep, _timeline);
    }
    /// <summary>
    /// 触发
    /// </summary>
    public void Trigger(EWCGSkillTriggerType _type, _AWCGAIBasicTarInfo _target, WCGEffectVariableInfo _variableInfo,
        int _deep, long _timeline)
    {
        // Same depth rule as the overload above; this one passes effect variables, such as DMG or
        // HEAL, on to skills and buffs.
        int _tmpDeep = _deep + 1;
        if (_tmpDeep > WCGSingleton<WCGRefCoreMgr>.instance.general.trigger_max_deep)
        {
            return;
        }
        _m_sSkillMgr.Trigger(_type, _target, _variableInfo, _tmpDeep, _timeline);
        _m_sBuffMgr.Trigger(_type, _target, _variableInfo, _tmpDeep, _timeline);
    }


    /// <summary>
    /// 扣除蓝
    /// </summary>
    public void RemoveSp(WCGActorLogic _caster, long _value, long _timeline)
    {
        _m_sValueMgr.RemoveSp(_value);
    }
    /// <summary>
    /// 增加蓝
    /// </summary>
    public void AddSp(WCGActorLogic _caster, long _value, long _timeline)
    {
        _m_sValueMgr.AddSp(_value);
    }
    /// <summary>
    /// 设置蓝
    /// </summary>
    public void SetSP(WCGActorLogic _caster, long _value, long _timeline)
    {
        _m_sValueMgr.SetSp(_value);
    }

    /// <summary>
    /// 进入操作
    /// </summary>
    public void IntoOperation(WCGActorOperation _operation, long _timeline)
    {
        _m_oiOperationInfo.intoOperation(_operation, _timeline);
    }
    /// <summary>
    /// 进入共享操作
    /// </summary>
    public void IntoShareOperation(WCGActorOperation _operation, long _timeline)
    {
        _m_oiOperationInfo.intoShareOperation(_operation, _timeline);
    }

    /// <summary>
    /// 取消OP
    /// </summary>
    public void cancelOperation(long _timeline)
    {
        _m_oiOperationInfo.cancel(_timeline);
    }
    /// <summary>
    /// 取消共享OP
    /// </summary>
    public void cancelShareOperation(long _timeline)
    {
        _m_oiOperationInfo.cancelShareOp(_timeline);
    }

    /// <summary>
    /// 增加BUFF
    /// </summary>
    public void AddBuff(WCGActorLogic _caster, long _buffId,int _timeMS, int _layer, int _deep, long _timeline)
    {
		BuffMgr.AddBuff(_caster, _buffId,_timeMS, _layer, _deep, _timeline);
    }
    /// <summary>
    /// 移除BUFF
    /// </summary>
    public void RmBuff(WCGActorLogic _caster, long _buffId, int _layer, int _deep, long _timeline)
    {
        BuffMgr.RmBuff(_caster, _buffId, _layer, _deep, _timeline);
    }
    /// <summary>
    /// 移除同类BUFF
    /// </summary>
    public void RmTBuff(WCGActorLogic _caster, long _buffGroupId, int _layer, int _deep, long _timeline)
    {
        BuffMgr.RmBuffByGroupId(_caster, _buffGroupId, _layer, _deep, _timeline);
    }
    /// <summary>
    /// 设置BUFF层数
    /// </summary>
    public void SetBuff(WCGActorLogic _caster, long _buffId,int _timeMS, int _layer, int _deep, long _timeline)
    {
        BuffMgr.SetBuff(_caster, _buffId,_timeMS,_layer, _deep, _timeline);
    }

    /// <summary>
    /// 设置嘲讽
    /// </summary>
    public void SetTaunt(BuffObj _buffObj)
    {
        // TauntBuff returns the stored buff, and both operation-panel lists return false while it
        // is set.
        _m_sTauntBuff = _buffObj;
    }
    /// <summary>
    /// 设置优先攻击
    /// </summary>
    public void SetPriorTarBuff(BuffObj _buffObj)
    {
        _m_sPriorTarBuff = _buffObj;
    }
    /// <summary>
    /// 设置主力路线
    /// </summary>
    public void setMainPathBuff(BuffObj _buffObj)
    {
        _m_sMainPathBuff = _buffObj;
    }
    /// <summary>
    /// 设置归属
    /// </summary>
    public void SetTeam(BuffObj _buffObj)
    {
        // Resolves the buff's change_team to a team of the battle; RelationTeam returns that team
        // until SetTeam(null) clears it.
        _m_sTeamBuff = _buffObj;
        if (_m_sTeamBuff != null)
        {
            _m_sBuffTeam = _m_sTeam.BattleMgr.GetTeam(_buffObj.BuffRefObj.change_team);
        }
        else
        {
            _m_sBuffTeam = null;
        }
    }
    /// <summary>
    /// 设置是面
    /// </summary>
    public void SetModel(BuffObj _buffObj)
    {
        // Passing the same buff again does nothing. Null restores the level or skin model, while a
        // buff supplies its own model type and change_model index. The view is rebuilt only when
        // the index really differs.
        if (_m_sModelBuff == _buffObj)
        {
            return;
        }

        _m_sModelBuff = _buffObj;

        WCGModelIndex _old = _m_sModelIndex;

        if (_m_sModelBuff == null)
        {
            _m_eModelType = _m_sActorLevel.model_type;
            _m_sModelIndex = _m_dSkinPropertyInfo == null ? _m_sActorLevel.getModelIdx(WCGGameSetting.instance.usingLowActorClarity) : _m_dSkinPropertyInfo.getModelIdx(WCGGameSetting.instance.usingLowActorClarity);
        }
        else
        {
            _m_eModelType = _m_sModelBuff.BuffRefObj.model_type;
            _m_sModelIndex = _m_sModelBuff.BuffRefObj.change_model;
        }
        if (WCGBasicResIndexInfo.IsEqual(_old, _m_sModelIndex) == false)
        {
            WCGCommonActionMonoTask.dealAction(_refreshModel);
        }
    }
    protected void _refreshModel()
    {
        // Without a view nothing happens, and the stored type and index are used when a view is
        // next created; otherwise the old view goes back to the pool and _initView takes a new one
        // for the new index.
        if (_m_sActorView != null)
        {
            _m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem(_m_sActorView);
            _initView();
        }
    }

    /// <summary>
    /// 返回Buff层数
    /// </summary>
    public int GetBuffLayer(long _buffId)
    {
        return BuffMgr.GetLayers(_buffId);
    }
    /// <summary>
    /// 返回Buff层数
    /// </summary>
    public int GetBuffLayer(long _buffId, WCGActorLogic _caster)
    {
        return BuffMgr.GetLayers(_buffId, _caster);
    }

    /// <summary>
    /// 返回buff组的层数
    /// </summary>
    public int GetBuffGroupStacks(long _groupId)
    {
        return BuffMgr.GetGroupLayers(_groupId);
    }
    /// <summary>
    /// 返回buff组的层数
    /// </summary>
    public int GetBuffGroupStacks(long _groupId, WCGActorLogic _caster)
    {
        return BuffMgr.GetGroupLayers(_groupId, _caster);
    }

    /// <summary>
    /// 根据组ID返回BUFF
    /// </summary>
    public BuffObj GetBuffByGroup(long _groupId)
    {
        return BuffMgr.GetBuffByGroup(_groupId);
    }

    /// <summary>
    /// 根据ID返回BUFF
    /// </summary>
    public BuffObj GetBuffByID(long _Id)
    {
        return BuffMgr.GetBuffByID(_Id);
    }

    /// <summary>
    /// 判断是否拥有此特殊类的BUFF
    /// </summary>
    public bool judgeContansSpecialBuff(int _specialType)
    {
        return BuffMgr.checkBuffSpecialType(_specialType);
    }
	
    /// <summary>
    /// 获得当前队伍中可以共享操作的轮盘
    /// </summary>
    public bool OutCombat_GetShareTeamOperationList(List<WCGActorOperation> _recOpList, List<bool> _recEnableList, long _timeline)
    {
        // Share-team version of getOperationList. It works only for share teams and judges
        // selection, team conditions and resources against the local SelfTeam instead of this
        // unit's team.
        if (!_m_sTeam.IsShareTeam)
            return false;

        if (ActorLevel == null || ActorLevel.operation_list.Count <= 0 || IsDeath())
        {
            return false;
        }

        if (TauntBuff != null)
        {
            return false;
        }

        bool _hasValue = false;
        if (_recOpList != null)
        {
            _recOpList.Clear();
        }
        if (_recEnableList != null)
        {
            _recEnableList.Clear();
        }

        WCGActorOperation _operation;
        bool _enable = true;

        for (int i = 0; i < ActorLevel.operation_list.Count; i++)
        {
            _operation = ActorLevel.operation_list[i];
            if (_operation == null)
            {
                continue;
            }

            // A unit that is not the current selection lists only operations flagged
            // choose_dis_isshow.
            _enable = true;
            //单位判定，如果不是选中就必须能选中才可以
            if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.SelectActorLogic != this && !_operation.choose_dis_isshow)
            {
                continue;
            }

            //以flow的形式单独判定操作显示
            if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_operation.actor_condition_list_show, this, null, _timeline))
            {
                continue;
            }

            //队伍显示判定
            if (!WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(_operation.share_team_show_condition, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, _timeline))
            {
                continue;
            }

            //当前是被选中 或者是 本体提示解锁状态
            if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.SelectActorLogic != this &&
                !_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.OperationEnough(_operation.cost_condition_list))
            {
                // For an unselected unit whose resources do not cover the cost, cost_dis_isshow
                // keeps the operation greyed with enable false, and without it the operation is
                // dropped; the selected unit skips this cost check.
                if (_operation.cost_dis_isshow)//如果是资源不足还显示 就显示灰色状态
                {
                    _enable = false;
                }
                else //如果是资源不足不显示 就直接屏蔽
                {
                    continue;
                }
            }

            if (_recOpList != null)
            {
                _recOpList.Add(_operation);
            }
            if (_recEnableList != null)
            {
                _recEnableList.Add(_enable);
            }
            _hasValue = true;
        }

        return _hasValue;
    }

    /// <summary>
    /// 获取操作列表信息
    /// </summary>
    public bool getOperationList(List<WCGActorOperation> _recOpList, List<bool> _recEnableList, long _timeline)
    {
        // Dead, taunted or operation-less units return false and leave the lists untouched.
        // Otherwise both lists are cleared and filled in step, so _recEnableList[i] belongs to
        // _recOpList[i]. Returns true when at least one operation was kept.
        if (ActorLevel == null || ActorLevel.operation_list.Count <= 0 || IsDeath())
        {
            return false;
        }

        if (TauntBuff != null)
        {
            return false;
        }

        bool _hasValue = false;
        if (_recOpList != null)
        {
            _recOpList.Clear();
        }
        if (_recEnableList != null)
        {
            _recEnableList.Clear();
        }

        WCGActorOperation _operation;
        bool _enable = true;

        for (int i = 0; i < ActorLevel.operation_list.Count; i++)
        {
            _operation = ActorLevel.operation_list[i];
            if (_operation == null)
            {
                continue;
            }

            _enable = true;
            //单位判定，如果不是选中就必须能选中才可以
            if (_m_sTeam.ActorMgr.SelectActorLogic != this && !_operation.choose_dis_isshow)
            {
                continue;
            }

            //以flow的形式单独判定操作显示
            if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_operation.actor_condition_list_show, this, null, _timeline))
            {
                continue;
            }

            //队伍显示判定
            if (!WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(_operation.share_team_show_condition, BelongTeam, _timeline))
            {
                continue;
            }

            //当前是被选中 或者是 本体提示解锁状态
            if (_m_sTeam.ActorMgr.SelectActorLogic != this &&
                !_m_sTeam.ResourceMgr.OperationEnough(_operation.cost_condition_list))
            {
                if (_operation.cost_dis_isshow)//如果是资源不足还显示 就显示灰色状态
                {
                    _enable = false;
                }
                else //如果是资源不足不显示 就直接屏蔽
                {
                    continue;
                }
            }

            if (_recOpList != null)
            {
                _recOpList.Add(_operation);
            }
            if (_recEnableList != null)
            {
                _recEnableList.Add(_enable);
            }
            _hasValue = true;
        }

        return _hasValue;
    }

    /// <summary>
    /// 获取操作信息列表
    /// </summary>
    public void getOperationList(List<WCGActorOperation> _recOpList, List<int> _wantedIdsList, long _timeline)
    {
        // Variant with no selection rule and no greyed entries: operations failing the cost check
        // are dropped, and a non-empty _wantedIdsList keeps only the ids it contains. Taunt does
        // not block this version.
        if (ActorLevel == null || ActorLevel.operation_list.Count <= 0 || IsDeath() || _recOpList == null)
        {
            return;
        }

        _recOpList.Clear();
        WCGActorOperation _operation;
        for (int i = 0; i < ActorLevel.operation_list.Count; i++)
        {
            _operation = ActorLevel.operation_list[i];
            if (_operation == null)
            {
                continue;
            }

            //以flow的形式单独判定操作显示
            if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_operation.actor_condition_list_show, this, null, _timeline))
            {
                continue;
            }

            //队伍显示判定
            if (!WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(_operation.share_team_show_condition, BelongTeam, _timeline))
            {
                continue;
            }

            if (!_m_sTeam.ResourceMgr.OperationEnough(_operation.cost_condition_list))
            {
                continue;
            }

            //包含判定
            if (_wantedIdsList != null && _wantedIdsList.Count > 0
                && !_wantedIdsList.Contains(_operation.operationId))
            {
                continue;
            }
            _recOpList.Add(_operation);
        }
    }

    /// <summary>
    /// 是否死亡 直接状态是死亡或者是 死亡后被移除状态
    /// </summary>
    public bool IsDeath()
    {
        // Also true before the state machine exists or has a state, so Injured, Die and the
        // operation lists treat a unit that is not yet set up as dead.
        return _m_sStateMechine == null
            || _m_sStateMechine._m_sCurState == null
            || _m_sStateMechine._m_sCurState.State == EWCGActorState.DEATH
            || _m_sStateMechine._m_sCurState.State == EWCGActorState.NONE;
    }

    /// <summary>
    /// 是否可被选中
    /// </summary>
    public bool CannotSelect()
    {
        // True while any buff keeps cannotSelectedCount above zero.
        return _m_sBuffMgr.cannotSelectedCount > 0;
    }

    /// <summary>
    /// 计算数值
    /// </summary>
    public void CalculateProperty()
    {
        _m_sPropertyMgr.calculateChgProperties();
    }

    /// <summary>
    /// 获属性
    /// </summary>
    public long GetProperty(EWCGPropertyType _type)
    {
        // Returns 0 until InitLogic or fromInerActor creates the property manager, so before then
        // attack reads 0 and move_speed 0.
        if (_m_sPropertyMgr == null)
        {
            return 0;
        }
        return _m_sPropertyMgr.getValue(_type);
    }

    /// <summary>
    /// 获取某项数值
    /// </summary>
    public long GetValue(EWCGValueType _type)
    {
        return WCGActorLogicValueDealer.instance.getValue(_type, this);
    }
    /// <summary>
    /// 添加引用计数
    /// </summary>
    public void AddReference()
    {
        // Counts how many units hold this one as owner, through InitLogic and setOwner;
        // discardData and setOwner take it back down, and toInerActor saves the value.
        _m_iReferenceCount++;
    }
    public void DelReference()
    {
        _m_iReferenceCount--;
    }

    public void ExcuteValueChange(EWCGValueType _type, long _value)
    {
        // Raises ValueTypeChg if any listener is attached.
        if (ValueTypeChg != null)
        {
            ValueTypeChg(_type, _value);
        }
    }

    public override string ToString()
    {
        // Builds a multi-line debug dump; it reads the AI, the state machine and the managers
        // directly, so the unit must already be set up.
        List<string> _resultStr = new List<string>();
        _resultStr.Add("单位唯一sid:" + _m_lSid);
        _resultStr.Add("单位ID:" + _m_sActorLevel.id);
        _resultStr.Add("AI ID:" + _m_sAI.AiID);
        _resultStr.Add("AI状态:" + _m_sAI);
        _resultStr.Add("单位等级:" + level);
        _resultStr.Add(string.Format("当前血量:{0}, 当前能量:{1}"
            , valueMgr.HP, valueMgr.SP));
        _resultStr.Add(string.Format("当前状态:{0}", _m_sStateMechine._m_sCurState.State));
        _resultStr.Add(string.Format("当前状态信息:{0}", _m_sStateMechine._m_sCurState.ToString()));
        _resultStr.Add(string.Format("物理免疫:{0}, 魔法免疫:{1}"
            , BuffMgr.physicImmunityCount, BuffMgr.magicImmunityCount));
        _resultStr.Add("当前重量:" + weight);
        _resultStr.Add("攻击类型:" + _m_sActorRef.attack_type);
        _resultStr.Add("防御类型:" + _m_sActorRef.defense_type);
        _resultStr.Add(string.Format("模型缩放:{0:F2}", modelScale));
        _resultStr.Add("技能列表:" + _m_sSkillMgr.ToString());
        _resultStr.Add("buff列表:" + _m_sBuffMgr.ToString());
        _resultStr.Add("AI状态值:" + _m_vmAIValueMgr.ToString());
        _resultStr.Add("当前位置:" + CenterPos.ToString());
        _resultStr.Add(_m_sPropertyMgr.ToString());
        return string.Join("\n", _resultStr.ToArray());
    }

    /// <summary>
    /// 转换为内部同步的actor数据
    /// </summary>
    public ZALSALIO_010_002_Iner_Actor toInerActor()
    {
        // Snapshot for internal sync. It holds ids and config keys, the owner sid (0 for none),
        // forward and birth vectors, HP and SP, and each special buff slot as its Serialize value
        // (0 when empty). AI, operations, skills, states, tips and all buffs are included too.
        // fromInerActor reads the same fields back.
        ZALSALIO_010_002_Iner_Actor _actor = new ZALSALIO_010_002_Iner_Actor();
        _actor.setSid(_m_lSid);
        _actor.setGroupId(_m_sTeam.GroupObj.id);
        _actor.setActorId(_m_sActorRef.id);
        _actor.setAcotrLvl(level);
        _actor.setMapMobInstanceId(null == _m_mbMobInstanceRef ? 0 : _m_mbMobInstanceRef.mob_instance_id);
        _actor.setMapMobId(null == _m_mbMobRef ? 0 : _m_mbMobRef.refresh_id);
        _actor.setReferenceCount(_m_iReferenceCount);
        _actor.setMilitaryRank(_m_iMilitaryRank);
        _actor.setOwnerSid(null == _m_sOwner ? 0 : _m_sOwner._m_lSid);
        _actor.setForwardVec(WCGBattleCommon.toMapPos(_m_vForward));
        _actor.setBirthPos(WCGBattleCommon.toMapPos(_m_vBirthPos));
        _actor.setHp(_m_sValueMgr.HP);
        _actor.setSp(_m_sValueMgr.SP);
        _actor.setTauntBuffSerialize(_m_sTauntBuff == null ? 0 : _m_sTauntBuff.Serialize);
        _actor.setPriorTarBuffSerialize(_m_sPriorTarBuff == null ? 0 : _m_sPriorTarBuff.Serialize);
        _actor.setMainPathBuffSerialize(_m_sMainPathBuff == null ? 0 : _m_sMainPathBuff.Serialize);
        _actor.setTeamBuffSerialize(_m_sTeamBuff == null ? 0 : _m_sTeamBuff.Serialize);
        _actor.setModelBuffSerialize(_m_sModelBuff == null ? 0 : _m_sModelBuff.Serialize);
        _actor.setCurActorOpState((int)AI.opState);
        _actor.setOperationInfo(_m_oiOperationInfo.toOperationInfo());
        _actor.setAiInfo(null == _m_sAI ? new ZALSALIO_010_002_Iner_ActorAIInfo() : _m_sAI.toAIInfo());

        _actor.setSkin_propertyID(_m_dSkinPropertyInfo == null ? 0 : _m_dSkinPropertyInfo.skin_id);

        _m_vmAIValueMgr.toAIInfo(_actor.getAiValueList());
        _m_sSkillMgr.toCDInfoList(_actor.getCdInfoList());
        _m_sSkillMgr.toSkillInfoList(_actor.getSkillInfoList());
        _actor.setActionStateInfo(_m_sStateMechine.toStateInfo());
        _actor.setPosStateInfo(_m_sPosMechine.toStateInfo());
        _m_tiTipInfo.toProtocol(_actor.getTipInfo());
        _m_sBuffMgr.makeAllBuffList(_actor.getBufList());
        return _actor;
    }

    /// <summary>
    /// 转换为内部同步的actor数据
    /// </summary>
    public void fromInerActor(ZALSALIO_010_002_Iner_Actor _actor)
    {
        // Rebuilds the runtime parts from a snapshot on a unit whose constructor has already run.
        // The owner is looked up by sid in BattleMgr, so it must already be registered there.
        // AddReference is not called, because each unit's count is restored directly from its own
        // snapshot.
        _m_sOwner = _actor.getOwnerSid() == 0 ? null : _m_sTeam.BattleMgr.GetActor(_actor.getOwnerSid());
        _m_vForward.set(_actor.getForwardVec().getX(), _actor.getForwardVec().getZ());
        _m_vBirthPos.set(_actor.getBirthPos().getX(), _actor.getBirthPos().getZ());
        _m_iReferenceCount = _actor.getReferenceCount();
        _m_iMilitaryRank = _actor.getMilitaryRank();

        _m_oiOperationInfo = new WCGActorOperationInfo(this);
        _m_oiOperationInfo.fromOperationInfo(_actor.getOperationInfo());

        WCGMilitaryRank lvMilitaryRank = _m_sActorLevel.getMilitaryRank(_m_iMilitaryRank);

        // Basic properties are put together the same way as in InitLogic; skills, however, go
        // through initAddSkill, and buffs through initAddBuff from the snapshot list.
        _m_sPropertyMgr = new WCGPropertyMgr();//属性机制

        //基础属性
        _m_sBasicProperty = new WCGPropertyContainer();
        _m_sBasicProperty.addModifier(_m_sActorRef.property);
        _m_sBasicProperty.addModifier(_m_sActorLevel.addition_property);
        _m_sBasicProperty.addModifier(_m_dSkinPropertyInfo == null ? null : _m_dSkinPropertyInfo.addition_property);
        _m_sBasicProperty.addModifier(_getLevelAddProperty());
        if (_m_mbMobRef != null)
        {
            _m_sBasicProperty.addModifier(_m_mbMobRef.addition_property);
            _m_sTeam.teamPropertyContainer.addModifier(_m_mbMobRef.team_property);
        }
        if (lvMilitaryRank != null)
        {
            _m_sBasicProperty.addModifier(lvMilitaryRank.property_list);
        }
        _m_sPropertyMgr.regPropertyContainer(_m_sBasicProperty);

        //技能属性
        _m_sSkillMgr = new WCGActorSkillMgr(this);
        for (int i = 0; i < _m_sActorLevel.skill_info_list.Count; i++)
        {
            WCGActorSkill _skill = _m_sActorLevel.skill_info_list[i];
            _m_sSkillMgr.initAddSkill(_skill.skillId, _skill.level);
        }
        if (lvMilitaryRank != null)
        {
            for (int i = 0; i < lvMilitaryRank.skill_info_list.Count; i++)
            {
                WCGActorSkill _skill = lvMilitaryRank.skill_info_list[i];
                _m_sSkillMgr.initAddSkill(_skill.skillId, _skill.level);
            }
        }

        //BUFF机制
        _m_sBuffMgr = new WCGActorBuffMgr(this);
        for (int i = 0; i < _actor.getBufList().Count; i++)
        {
            // Each restored buff is matched by Serialize against the five saved slot values to put
            // back the taunt, prior-target, main-path, team and model buffs; SetModel may schedule
            // a view rebuild.
            BuffObj _buffObj = _m_sBuffMgr.initAddBuff(_actor.getBufList()[i]);
            if (null == _buffObj)
            {
                continue;
            }
            if (_buffObj.Serialize == _actor.getTauntBuffSerialize())
            {
                SetTaunt(_buffObj);
            }
            if (_buffObj.Serialize == _actor.getPriorTarBuffSerialize())
            {
                SetPriorTarBuff(_buffObj);
            }
            if (_buffObj.Serialize == _actor.getMainPathBuffSerialize())
            {
                setMainPathBuff(_buffObj);
            }
            if (_buffObj.Serialize == _actor.getTeamBuffSerialize())
            {
                SetTeam(_buffObj);
            }
            if (_buffObj.Serialize == _actor.getModelBuffSerialize())
            {
                SetModel(_buffObj);
            }
        }
        // Registration order is still basic, buff, skill, as in InitLogic, even though the buff
        // manager is created after the skills here.
        _m_sPropertyMgr.regPropertyContainer(_m_sBuffMgr.PropertyContainer);

        _m_sSkillMgr.fromCDInfoList(_actor.getCdInfoList());
        _m_sSkillMgr.fromSkillInfoList(_actor.getSkillInfoList());
        _m_sPropertyMgr.regPropertyContainer(_m_sSkillMgr.property);

        _m_sPropertyMgr.initProperties();
        _m_sPropertyMgr.propertyChgDelegate = (Action<EWCGPropertyType, long>)Delegate.Combine(_m_sPropertyMgr.propertyChgDelegate, new Action<EWCGPropertyType, long>(OnPropertyChange));
        _m_sTeam.teamPropertyContainer.addModifier(_m_sActorRef.team_property);
        _m_sTeam.teamPropertyContainer.addModifier(_m_sActorLevel.team_property);
        _m_sTeam.teamPropertyContainer.addModifier(_m_dSkinPropertyInfo == null ? null : _m_dSkinPropertyInfo.team_property);

        _m_sValueMgr = new WCGValueMgr(this);//数值机制
        // HP and SP come from the snapshot, set right after the value manager is created.
        _m_sValueMgr.SetHp(_actor.getHp());
        _m_sValueMgr.SetSp(_actor.getSp());

        // The position state is restored before the action state; the AI then gets the preloaded
        // AI data for the same aiId and defenceAiId that were used at creation.
        _m_sPosMechine = new WCGPositionMechine(this);//位置机制
        _m_sPosMechine.fromStateInfo(_actor.getPosStateInfo());

        _m_sStateMechine = new WCGActionMechine(this);//状态机
        _m_sStateMechine.fromStateInfo(_actor.getActionStateInfo());

        _m_sAI = new WCGActorAI(this, _m_sTeam.BattleMgr.PreloadMgr.GetAI(aiId, true), _m_sTeam.BattleMgr.PreloadMgr.GetAI(defenceAiId, true), (EWCGActorOpState)_actor.getCurActorOpState(), _actor.getAiInfo());
        _m_vmAIValueMgr.fromAIInfo(_actor.getAiValueList());

        // Buff and skill visuals are refreshed last, once their managers hold the restored data.
        _m_sBuffMgr.refreshAllSfx();
        _m_tiTipInfo.fromProtocol(_actor.getTipInfo());
        SkillMgr.initAllSkillSfx();
    }

    /// <summary>
    /// 获取军衔
    /// </summary>
    /// <returns>The military rank.</returns>
    public WCGMilitaryRank getMilitaryRank()
    {
        // Rank row for the rank set in InitLogic or restored from a snapshot; it can be null, as
        // InitLogic allows.
        return _m_sActorLevel.getMilitaryRank(_m_iMilitaryRank);
    }

    /// <summary>
    /// 被选中
    /// </summary>
    public void setSelect()
    {
        // Plays the touch sound at ViewPos, with the skin's replacement when a skin is set.
        WCGBattlePlayAudioMgr.instance.playOneShotClip(getReplaceAudioIDForSkin(ActorRef.buildingtouch_sound), null, ViewPos);
    }

    /// <summary>
    /// 工作状态发生变化
    /// </summary>
    public void workingStateChg(bool _workingState, int _deep, long _timeline)
    {
        // Entering work adds one layer of each working_buf entry with time -1; leaving removes one
        // layer of each.
        if (_workingState)
        {
            _setWorkingBuf(_deep, _timeline);
        }
        else
        {
            _removeWorkingBuf(_deep, _timeline);
        }
    }

    /// <summary>
    /// 设置工作态buff
    /// </summary>
    void _setWorkingBuf(int _deep, long _timeline)
    {
        if (ActorRef == null)
        {
            return;
        }
        if (ActorRef.working_buf == null)
        {
            return;
        }
        for (int i = 0; i < ActorRef.working_buf.Count; i++)
        {
            AddBuff(this, ActorRef.working_buf[i], -1, 1, _deep, _timeline);
        }
    }
    /// <summary>
    /// 移除工作态buff
    /// </summary>
    void _removeWorkingBuf(int _deep, long _timeline)
    {
        if (ActorRef == null)
        {
            return;
        }
        if (ActorRef.working_buf == null)
        {
            return;
        }
        for (int i = 0; i < ActorRef.working_buf.Count; i++)
        {
            RmBuff(this, ActorRef.working_buf[i], 1, _deep, _timeline);
        }
    }

    /// <summary>
    /// 获取操作面板出现的位置
    /// </summary>
    public Vector2 operationGridScreenPos()
    {
        Vector3 _viewPos = ViewPos;
        // Lifts the point by operation_pos_y hundredths of a unit, scaled by modelScale, before
        // projecting: operation_pos_y 200 at modelScale 1.2 adds 2.4.
        _viewPos.y += ActorRef.operation_pos_y * 0.01f * modelScale;
        return WCGCameraController.instance.controlCamera.WorldToScreenPoint(_viewPos);
    }

    #region 换皮功能

    /// <summary>
    /// 获取替换的特效
    /// </summary>
    public long getReplaceSfxIDForSkin(long _sfxID)
    {
        // Without a skin the id comes back unchanged; with one, the skin row decides the
        // replacement.
        if (_m_dSkinPropertyInfo == null)
        {
            return _sfxID;
        }
        return _m_dSkinPropertyInfo.getReplaceSfxID(_sfxID);
    }

    /// <summary>
    /// 获取替换的音频
    /// </summary>
    public long getReplaceAudioIDForSkin(long _audioID)
    {
        if (_m_dSkinPropertyInfo == null)
        {
            return _audioID;
        }
        return _m_dSkinPropertyInfo.getReplaceAudioID(_audioID);
    }

    /// <summary>
    /// 获取替换的里面ID
    /// </summary>
    public long getReplaceActorSkinIDForSkin(long _actorID)
    {
        if (_m_dSkinPropertyInfo == null)
        {
            // Returns 0, not _actorID, when there is no skin.
            return 0;
        }
        return _m_dSkinPropertyInfo.getReplaceActorSkinID(_actorID);
    }
    #endregion
}
