/*
 * Runs one actor's AI. It holds an attack AI reference and a defence AI reference, chooses the
 * active one from the op state, and forwards initialisation, timers and per-tick decisions to it.
 * Tick initialises the AI once, starting a path search from the actor's centre. After that it
 * calls dealAI only while the actor's action state is IDLE, and it logs exceptions instead of
 * letting them escape. setOpState swaps the active reference and re-initialises it at once, while
 * SetAI clears the init flag so the next Tick re-initialises it. toAIInfo and fromAIInfo move the
 * last target, last AI node, path and cache position into and out of a protocol record.
 */
using System;
using UnityEngine;

using ZALSALIO.p010_BattleOp;



//-------------------------------------------------------
public class WCGActorAI
{
	//-------------------------------------------------------
	// 成员属性
	protected WCGActorLogic _m_alActor;					// 自身AI角色
	/// <summary>
	/// Path helper built for this actor in both constructors; discard releases it.
	/// </summary>
	protected WCGActorPath	_m_vActorPath;				// 自身AI路径

	/// <summary>
	/// Active AI reference that Tick, initAI and triggerTimer use. The constructors and setOpState
	/// set it to one of the two fields below, but SetAI can set any reference, including null.
	/// </summary>
	protected WCGMainAIRef  _m_arAiRef;				    // AI引用
	protected WCGMainAIRef  _m_arAttackAiRef;			// 攻击AI引用
	protected WCGMainAIRef  _m_arDefenceAiRef;			// 防守AI引用
												
	protected EWCGActorOpState _m_eActorOpState;		// AI状态
	
	/// <summary>
	/// Once true, initAI does nothing, so the path search and AI init run only once until SetAI
	/// clears the flag.
	/// </summary>
	protected bool			_m_bIsAIInit;				// 角色视图是否初始化
	
	/// <summary>
	/// Raw field; read it through lastTarTarget, which drops a target that has died.
	/// </summary>
	protected WCGActorLogic		_m_alLastTarTarget;		// 上次AI攻击目标
	/// <summary>
	/// Starts at the actor's birth position or at a restored position, and setCachePos then
	/// overwrites this object in place.
	/// </summary>
	protected DLMapPos			_m_vAICachePos;			// 保存点，随ai行为记录战斗点

	/// <summary>
	/// Node used with the last target; toAIInfo saves its serialize value and fromAIInfo looks it
	/// up again.
	/// </summary>
	protected WCGAINodeRef      _m_atLastUseAINode;     // AI节点表达


	/// <summary>
	/// Fresh constructor: the init flag starts false, so the first Tick performs the path search
	/// and the AI's initAI.
	/// </summary>
	public WCGActorAI(WCGActorLogic _actor, WCGMainAIRef _ai, WCGMainAIRef _defenceAi, EWCGActorOpState _defaultOpState)
	{
		_m_alActor = _actor;

		_m_arAttackAiRef = _ai;
		_m_arDefenceAiRef = _defenceAi;
		_m_eActorOpState = _defaultOpState;

		if ( _m_eActorOpState == EWCGActorOpState.DEFENCE )
			_m_arAiRef = _m_arDefenceAiRef;
		else
			_m_arAiRef = _m_arAttackAiRef;
		
		_m_bIsAIInit = false;
		_m_alLastTarTarget = null;
		
		_m_vAICachePos = new DLMapPos(_actor.BirthPos);
		_m_vActorPath = new WCGActorPath(_actor);
	}

	/// <summary>
	/// Restore constructor: the init flag starts true, so Tick will not restart the path search or
	/// re-run AI init over the restored data.
	/// </summary>
	public WCGActorAI(WCGActorLogic _actor, WCGMainAIRef _ai, WCGMainAIRef _defenceAi, EWCGActorOpState _defaultOpState,
			ZALSALIO_010_002_Iner_ActorAIInfo _info )
	{
		_m_alActor = _actor;

		_m_arAttackAiRef = _ai;
		_m_arDefenceAiRef = _defenceAi;
		_m_eActorOpState = _defaultOpState;

		if ( _m_eActorOpState == EWCGActorOpState.DEFENCE )
			_m_arAiRef = _m_arDefenceAiRef;
		else
			_m_arAiRef = _m_arAttackAiRef;

		_m_bIsAIInit = true;
		_m_alLastTarTarget = null;
		
		_m_vActorPath = new WCGActorPath(_actor);
		// fromAIInfo returns early when _m_arAiRef is null, so the cache position is taken here.
		_m_vAICachePos = new DLMapPos( _info.getCachePos().getX(), _info.getCachePos().getZ() );
		fromAIInfo(_info);
	}

	//-------------------------------------------------------
	// 属性
	public EWCGActorOpState AIState
	{ get{ return _m_eActorOpState; } }
	public WCGActorLogic actor
	{ get{ return _m_alActor; } }
	public WCGAINodeRef lastTarNode
	{ get { return _m_atLastUseAINode; } }
    /// <summary>
    /// Null when no node has been recorded; otherwise the target info of that node.
    /// </summary>
    public _AWCGBasicAITar lastTarCond
    { get{ return _m_atLastUseAINode == null ? null : _m_atLastUseAINode.tarInfo; } }
	public WCGActorPath ActorPath
	{ get{ return _m_vActorPath; } }
	/// <summary>
	/// The caster of the actor's taunt buff, or null when there is no such buff; priorTarTarget
	/// below works the same way with the prior-target buff.
	/// </summary>
	public WCGActorLogic tauntTarget
	{ get{ return actor.TauntBuff != null ? actor.TauntBuff.Caster : null; } }
	public WCGActorLogic priorTarTarget
	{ get{ return actor.PriorTarBuff != null ? actor.PriorTarBuff.Caster : null; } }
	public DLMapPos cachePos
	{ get{ return _m_vAICachePos; } }
	public EWCGActorOpState opState
    { get{ return _m_eActorOpState; } }
    /// <summary>
    /// Returns 0 when no AI reference is active.
    /// </summary>
    public long AiID
    { get { return _m_arAiRef == null ? 0 : _m_arAiRef.aiId; } }
	///-----------------------------------------------
	/// AI行为目标: 上次AI攻击目标
	public WCGActorLogic lastTarTarget
	{
		get{
			// A dead target is cleared on read, so callers never get a dead actor back and later
			// reads return null directly.
			if ( _m_alLastTarTarget != null && _m_alLastTarTarget.IsDeath() ) {
				_m_alLastTarTarget = null;
				return null;
			}
			return _m_alLastTarTarget;
		}
	}
	public void resetLastTarget()
	{
		_m_alLastTarTarget = null;
	}

	//-------------------------------------------------------
	// 功能操作
	public void setCachePos(DLMapPos _pos)
	{ _m_vAICachePos.set( _pos ); }
	///-----------------------------------------------
	/// 设置上次AI攻击目标
	public void setLastTarTarget(WCGActorLogic _tarTarget, WCGAINodeRef _node)
	{ _m_atLastUseAINode = _node; _m_alLastTarTarget = _tarTarget; }


	///-----------------------------------------------
	/// AI触发
	public void triggerTimer(long _timerId, long _timeline)
	{ _m_arAiRef.triggerTimer( this, _timerId, _timeline ); }
	
	///-----------------------------------------------
	/// AI行为初始化: 初始化目标参数
	public void initAI(long _timeline)
	{
		if ( _m_bIsAIInit == true )
			return;
            
		// Path search starts from the actor's current centre; it runs only here, not in reInitAI.
		_m_vActorPath.SearchBegin( actor.CenterPos, false);
		
		if ( _m_arAiRef != null ) {
			_m_arAiRef.initAI( this, _timeline );
		}else if( actor.defenceAiId != actor.aiId ){
            Debug.LogError("Can not find attack ai for ai init! actor id: " + actor.ActorRef.id + " aiid: " + actor.aiId + " def aiid: " + actor.defenceAiId);
        }

		_m_bIsAIInit = true;
	}
	public void reInitAI( long _timeline )
	{
		// Before the first init this falls through to initAI. After it, reInitAI re-runs only the
		// AI reference's initAI and keeps the existing path.
		if ( _m_bIsAIInit == false )
		{ initAI(_timeline);  return; }
			
		if ( _m_arAiRef != null ) {
			_m_arAiRef.initAI( this, _timeline );
		}else if( actor.defenceAiId != actor.aiId ){
            Debug.LogError("Can not find attack ai for ai init! actor id: " + actor.ActorRef.id + " aiid: " + actor.aiId + " def aiid: " + actor.defenceAiId);
        }
	}
	
	///-----------------------------------------------
	/// 行为操作: 设置action玩家对抗态度
	public void setOpState(EWCGActorOpState _opState, long _timeline)
	{
		// An unchanged state returns early, so the AI is not re-initialised.
		if ( _m_eActorOpState == _opState )
			return;
		
		_m_eActorOpState = _opState;

		if ( _m_eActorOpState == EWCGActorOpState.DEFENCE )
			_m_arAiRef = _m_arDefenceAiRef;
		else
			_m_arAiRef = _m_arAttackAiRef;
		
		reInitAI(_timeline);
	}
	
	///-----------------------------------------------
	/// 行为操作: 运行action的AI
	public void Tick(long _timeLine)
    {

        try
        {
            initAI(_timeLine);
            // AI decisions are made only in the IDLE action state. initAI still runs first on
            // every tick, but it returns at once after the first time.
            if (_m_alActor.StateMechine._m_sCurState.State != EWCGActorState.IDLE)
                return;
            if (_m_arAiRef != null)
            {
                _m_arAiRef.dealAI(this, _timeLine);
            }
        }
        catch (Exception e)
        {
            if (_m_arAiRef != null)
            {
                // The configuration hint is printed only when an AI reference exists; the
                // exception itself is always logged.
                Debug.LogError("ai配置错误:  aiid: " + _m_alActor.aiId + " def aiid: " + _m_alActor.defenceAiId);
            }
            Debug.LogException(e);
        }
	}
	
	///-----------------------------------------------
	/// 功能：直接设置天赋AI
	public void SetAI(WCGMainAIRef _ai)
	{
		_m_arAiRef = _ai;
		
		// Clearing the flag makes the next Tick run initAI for the new reference, including a new
		// path search.
		_m_bIsAIInit = false;
	}
	
	///-----------------------------------------------
	/// AI行为II: 撤销AI
	public void discard()
	{
		_m_vActorPath.discard();
	}
	
	///-----------------------------------------------
	/// 数据转换
	public override string ToString()
	{ return  "ai state: " + _m_eActorOpState; }
	
	public ZALSALIO_010_002_Iner_ActorAIInfo toAIInfo()
	{
		ZALSALIO_010_002_Iner_ActorAIInfo info = new ZALSALIO_010_002_Iner_ActorAIInfo();
		
		// 0 means "no target" or "no node", and fromAIInfo reads 0 the same way. The raw field is
		// used, so a dead target is still saved by its sid.
		info.setLastTargetSid( _m_alLastTarTarget != null ?_m_alLastTarTarget.Sid : 0 );
		info.setLastUseAINodeSerialize( _m_atLastUseAINode != null ? _m_atLastUseAINode.serialize : 0 );
		info.setAiPathInfo( _m_vActorPath.toAIPathInfo() );
		info.getCachePos().setX( _m_vAICachePos.x );
		info.getCachePos().setZ( _m_vAICachePos.z );
		
		return info;
	}
	public void fromAIInfo( ZALSALIO_010_002_Iner_ActorAIInfo _info )
	{
        // With no active reference nothing is restored, not even the path.
        if (_m_arAiRef == null)
            return;

		// The target is resolved by sid through the team's battle manager, and the node through
		// the active reference. The reference must therefore be chosen before this runs, as both
		// constructors do.
		_m_alLastTarTarget = _info.getLastTargetSid() != 0 ? _m_alActor.BelongTeam.BattleMgr.GetActor(_info.getLastTargetSid()) : null;
		_m_atLastUseAINode = _info.getLastUseAINodeSerialize() != 0 ? _m_arAiRef.findNode(_info.getLastUseAINodeSerialize()) : null;
        _m_vActorPath.fromAIPathInfo( _info.getAiPathInfo() );
		_m_vAICachePos = new DLMapPos( _info.getCachePos().getX(), _info.getCachePos().getZ() );
	}
}
