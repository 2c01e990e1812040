/*
 * Manages the action-state layer of an actor: the control, death and disabled state classes, the
 * machine that switches between states, and pooled caches that reuse state objects.
 * WCGActionMechine holds the current state. TransToState first asks the current state's
 * canEnterState, then exits the old state, enters the new one using the new state's begin time,
 * and finally discards the old one. For pooled states, discarding returns them to their cache.
 * ControlState groups SubControlState entries behind a bitmask with one bit per control kind, and
 * hands back the default move or idle state once its last entry expires. DeathState waits for its
 * end time, plays the death effect and hands over to DisableState, whose entry removes the actor
 * from the battle.
 */
using UnityEngine;
using System.Collections.Generic;

using GarvaFen;
using PelneVia;


//-------------------------------------------------------
// 功能：控制状态
//-------------------------------------------------------
public class ControlState : AWCGActionState
{
	//-------------------------------------------------------
	// 成员变量
	private long _m_iControlState;
	/// <summary>
	/// List taken from the battle manager's pool in createInfo or setInfo and given back in reset;
	/// it is null between reset and the next setup.
	/// </summary>
	private List<SubControlState> _m_lSubStateList;
	
	
	//-------------------------------------------------------
	// 接口重载：状态类型
	public override EWCGActorState State
	{
		get { return EWCGActorState.CONTROL; }
	}
	
	
	///-----------------------------------------------
	/// 功能：生成状态
	public void createInfo(WCGActorLogic _actor, long _beginTime )
	{
		base.createInfo(_actor, _beginTime);
		
		// The mask starts empty; bits are set only through _onAddSubState and cleared through
		// _onRmvSubState or exit.
		_m_iControlState = 0;
		_m_lSubStateList = _actor.BelongTeam.BattleMgr.popSubControlList();
	}
	public void setInfo(WCGActorLogic _actor, long _beginTime, long _serialize, byte[] _buff )
	{
		// Restores from the buffer that toByteBuff writes: a short count, then that many
		// sub-states read in order.
		setInfo(_actor, _beginTime, _serialize);
		
		_m_iControlState = 0;
		_m_lSubStateList = _actor.BelongTeam.BattleMgr.popSubControlList();
		
		ALProtocolBuf buf = new ALProtocolBuf(_buff);
		short count = buf.getShort();
		for ( int i=0; i<count; ++i )
		{
			SubControlState sub = _actor.BelongTeam.BattleMgr.popSubControl();
			sub.setStateInfo(buf);
			_m_lSubStateList.Add(sub);
			
			// The mask is not serialised, so it is rebuilt here from each restored sub-state's
			// kind.
			sub.relateRealState(this, null);
			_onAddSubState(sub);
		}
	}
	/// 
	///-----------------------------------------------
	
	///-----------------------------------------------
	/// 功能：重置状态
	public void reset()
	{
		_m_iControlState = 0;
		// The list goes back to the pool through the global stage battle instance rather than
		// through the actor.
		_AWCGGStageBattle.instance.BattleMgr.pushBackSubControlList(_m_lSubStateList);
		_m_lSubStateList = null;
		
		base.reset();
	}

	///-----------------------------------------------
	/// 丢弃状态
	public override void discard()
	{
		// Returns this object to the control cache, whose discard and reset hooks both call reset.
		WCGSingleton<WCGControlActionStateCache>.instance.pushBackCacheItem(this);
	}
	/// 
	///-----------------------------------------------
	
	///-----------------------------------------------
	/// 功能：是否控制状态
	public bool isControl( EWCGControlState _state )
	{ return (_m_iControlState & (1L<<(int)_state)) != 0; }
	/// <summary>
	/// True if the mask holds any of the given bits, not all of them.
	/// </summary>
	public bool isControl( long _stateBits )
	{ return (_m_iControlState & _stateBits) != 0; }
	
	///-----------------------------------------------
	/// 功能：控制状态
	public SubControlState getControlSubState(EWCGControlState _state)
	{		
		// Linear scan; returns the first sub-state of that kind, or null if there is none.
		for ( int i=0; i<_m_lSubStateList.Count; ++i )
		{
			if ( _m_lSubStateList[i].CurControlState == _state )
				return _m_lSubStateList[i];
		}
		return null;
	}
	
	///-----------------------------------------------
	/// 功能：增加控制结束时间
	public void addStateEndTime( long _stateBits, long _time )
	{
		for ( int i=0; i<_m_lSubStateList.Count; ++i )
		{
			// Extends every sub-state whose kind bit is in _stateBits; the mask stays the same
			// because no kind is added or removed.
			if ( ( _stateBits & (1L<<(int)_m_lSubStateList[i].CurControlState) ) != 0 )
				_m_lSubStateList[i].addEndTime(_time);
		}
	}
	
	///-----------------------------------------------
	/// 重载：检查状态
	public override AWCGActionState CheckState( long _timeline )
	{
		// The index moves on only when an entry is kept, because RemoveAt shifts the next entry
		// into slot i.
		for ( int i=0; i<_m_lSubStateList.Count; )
		{
			if ( !_m_lSubStateList[i].checkState(_timeline) ) {
				SubControlState sub = _m_lSubStateList[i];
				// Order on expiry: the sub-state's exit hook, clearing its mask bit, removing it
				// from the list, then returning it to the battle manager pool.
				sub.onExit(_timeline);
				_onRmvSubState(sub);
				_m_lSubStateList.RemoveAt(i);
				_m_alActor.BelongTeam.BattleMgr.pushBackSubControl(sub);
			}
			else  ++i;
		}
		
		// When the list is empty, the machine's default state is returned and CheckState in
		// WCGActionMechine enters it. A null result keeps control active.
		return _m_lSubStateList.Count <= 0 ?  _m_alActor.StateMechine.getDefaultState(_timeline): null;
	}
	
	
	///-----------------------------------------------
	/// 重载：状态进入
	public override void _onEnter( WCGActorLogic _caster, long _timeline )
	{
		for ( int i=0; i<_m_lSubStateList.Count; ++i )
			_m_lSubStateList[i].initState(_timeline);
	}
	///-----------------------------------------------
	/// 重载：是否可以进入状态
	public override bool canEnterState( AWCGActionState _state )
	{
		// Only death or dying can replace control. A second control never replaces this state;
		// tryControl merges it through tryAddSubState instead. Every other state is refused.
		if ( _state.State == EWCGActorState.DEATH || _state.State == EWCGActorState.DYING )
			return true;
		if ( _state.State == EWCGActorState.CONTROL )
		{
			return false;
		}
		return false;
	}
	///-----------------------------------------------
	/// 重载：状态离开
	public override void _onExit( WCGActorLogic _caster, long _timeline )
	{
		for ( int i=0; i<_m_lSubStateList.Count; ++i )
		{
			// On exit every sub-state runs its exit hook and goes back to the pool. The list is
			// emptied but kept until reset returns it.
			_m_lSubStateList[i].onExit(_timeline);
			_m_alActor.BelongTeam.BattleMgr.pushBackSubControl(_m_lSubStateList[i]);
		}
		_m_lSubStateList.Clear();
		_m_iControlState = 0;
	}
	
	///-----------------------------------------------
	/// 增加子状态
	public bool tryAddSubState( SubControlState _subState, long _timeline )
	{
		for ( int i=0; i<_m_lSubStateList.Count; ++i )
		{
			SubControlState subState = _m_lSubStateList[i];
			if ( subState.CurControlState != _subState.CurControlState )
			continue;
				
			// For the same kind, a longer-lasting existing sub-state wins. If the existing one
			// ends at 500 and the new one at 400, this returns false; an end at 600, or an equal
			// 500, replaces it.
			if ( subState.endTime > _subState.endTime )
				return false;
			
			// The kind is the same, so the mask bit stays set and _onAddSubState is not called on
			// replacement.
			_subState.relateRealState(this, subState);
			_m_lSubStateList.RemoveAt(i);
			subState.onExit(_timeline);
			_m_alActor.BelongTeam.BattleMgr.pushBackSubControl(subState);
			
			_m_lSubStateList.Add(_subState);
			_subState.onEnter(_timeline);
			return true;
		}
		
		///-----------------------------------------
		_m_lSubStateList.Add(_subState);
		_subState.relateRealState(this, null);
		_onAddSubState(_subState);
		_subState.onEnter(_timeline);
		return true;
	}
	///-----------------------------------------------
	/// 删除子状态
	public void removeSubState( long _stateBits, long _timeline )
	{
		for ( int i=0; i<_m_lSubStateList.Count; )
		{
			SubControlState subState = _m_lSubStateList[i];
			// Only sub-states whose kind bit is in _stateBits are removed; the index does not
			// advance after a removal.
			if ( ( _stateBits & (1L<<(int)subState.CurControlState) ) == 0 )
				{ ++i;  continue; }
			
			subState.onExit(_timeline);
			_onRmvSubState(subState);
			_m_lSubStateList.RemoveAt(i);
			_m_alActor.BelongTeam.BattleMgr.pushBackSubControl(subState);
		}
	}
	
	//-------------------------------------------------------
	// 数据转换
	public override string ToString()
	{ return string.Format("控制状态, 序列号{0}", Serialize); }
	public override byte[] toByteBuff()
	{
		// Reserves 2 bytes for the short count plus 13 bytes per sub-state; setInfo reads the same
		// layout back.
		ALProtocolBuf buf = ALProtocolBuf.allocate( 2 + 13*_m_lSubStateList.Count );
		buf.putShort( (short)_m_lSubStateList.Count );
		
		for ( int i=0; i<_m_lSubStateList.Count; ++i )
			_m_lSubStateList[i].toByteBuff(buf);
		return buf.getBuf();
	}
	
	
	//-------------------------------------------------------
	// 成员函数
	///-----------------------------------------------
	/// 增加状态
	protected void _onAddSubState( SubControlState _subState )
	{ _m_iControlState |= ((long)1)<<((int)_subState.CurControlState); }
	
	///-----------------------------------------------
	/// 删除状态
	protected void _onRmvSubState( SubControlState _subState )
	{ _m_iControlState &= ~(((long)1)<<((int)_subState.CurControlState)); }
}





//-------------------------------------------------------
// 功能：死亡状态
//-------------------------------------------------------
public class DeathState : AWCGActionState
{
	//-------------------------------------------------------
	// 成员变量
	private long _m_lEndTime;
	
	
	//-------------------------------------------------------
	// 状态
	public override EWCGActorState State
	{
		get { return EWCGActorState.DEATH; }
	}
	
	
	///-----------------------------------------------
	/// 生成状态
	public void createInfo(WCGActorLogic _actor, long _beginTime, long _endTime)
	{
		createInfo(_actor, _beginTime);
		// Absolute timeline value that CheckState compares against.
		_m_lEndTime = _endTime;
	}
	public void setInfo(WCGActorLogic _actor, long _beginTime, long _serialize, byte[] _buff )
	{
		setInfo(_actor, _beginTime, _serialize);
		
		ALProtocolBuf buf = new ALProtocolBuf(_buff);
		// Reads the single long that toByteBuff writes.
		_m_lEndTime = buf.getLong();
	}
	/// 
	///-----------------------------------------------
	
	///-----------------------------------------------
	/// 重置状态
	public void reset()
	{
		_m_lEndTime = 0;
		base.reset();
	}
	///-----------------------------------------------
	/// 丢弃状态
	public override void discard()
	{
		WCGSingleton<WCGDeathActionStateCache>.instance.pushBackCacheItem(this);
	}
	
	///-----------------------------------------------
	/// 检查状态
	public override AWCGActionState CheckState( long _timeline )
	{
		if (_m_alActor == null)
			return null;
		// Once the timeline reaches the end time, the death effect plays at the actor's centre
		// view position, using the skin's replacement effect id. A new, unpooled DisableState is
		// then returned for the machine to enter.
		if ( _timeline >= _m_lEndTime ) {
			WCGPlayTimerSfxMonoTask.dealAction( _m_alActor.getCenterViewPos(_m_alActor.BelongTeam.BattleMgr.Map),
							 _m_alActor.getReplaceSfxIDForSkin(_m_alActor.ActorRef.death_sfx_id), _m_alActor.BelongTeam );
			return new DisableState(_m_alActor, _timeline);
		}
	
		return null;
	}
	
	///-----------------------------------------------
	/// 重载：状态进入
	public override void _onEnter( WCGActorLogic _caster, long _timeline )
	{
		// The animation is queued through the action task rather than played directly; the handler
		// re-checks the actor and its view when it runs.
		WCGCommonActionMonoTask.dealAction(_onEnterSkillAction);
	}
	protected void _onEnterSkillAction()
	{
		if ( _m_alActor == null || _m_alActor.ActorView == null )
			return;
		// Looks up the level's death skill; without one, no death animation plays.
		ActorSkillObj skillInfo = _m_alActor.SkillMgr.GetCastSkillInfo(_m_alActor.ActorLevel.deathSkillId, -1);
		if ( skillInfo == null )
			return;
		
		// Starts the skill's action facing the actor's forward direction; _onExit later calls
		// AttackTo with false for the same action name.
		_m_alActor.ActorView.AttackTo(skillInfo.action_name, true, _m_alActor.Forward.ToVector3(0f));
	}
	///-----------------------------------------------
	/// 重载：是否可以进入状态
	public override bool canEnterState( AWCGActionState _state )
	{ return false; }
	///-----------------------------------------------
	/// 重载：状态离开
	public override void _onExit( WCGActorLogic _caster, long _timeline )
	{
		ActorSkillObj skillInfo = _m_alActor.SkillMgr.GetCastSkillInfo(_m_alActor.ActorLevel.deathSkillId, -1);
		if ( skillInfo == null )
			return;

		// View and action name are copied into locals so the queued closure does not read this
		// state's fields after the state has been discarded and reset.
		WCGActorView actorView = _m_alActor.ActorView;
		string actName = skillInfo.action_name;
		WCGCommonActionMonoTask.dealAction( () => {
			if ( actorView != null )
				actorView.AttackTo(actName, false, Vector3.zero);
		} );
	}
	
	//-------------------------------------------------------
	// 数据转换
	public override string ToString()
	{ return string.Format("死亡状态, 序列号{0}", Serialize); }
	public override byte[] toByteBuff()
	{
		ALProtocolBuf buf = ALProtocolBuf.allocate( 8 );
		buf.putLong( _m_lEndTime );
		return buf.getBuf();
	}
}



//-------------------------------------------------------
// 功能：无效状态
//-------------------------------------------------------
public class DisableState : AWCGActionState
{
	//-------------------------------------------------------
	// 构造
	public DisableState( WCGActorLogic _actor, long _beginTime ) : base(_actor, _beginTime ) {}
	/// <summary>
	/// The buffer is ignored, which matches the empty payload from toByteBuff.
	/// </summary>
	public DisableState( WCGActorLogic _actor, long _beginTime, long _serialize, byte[] _buff ) : base(_actor, _beginTime, _serialize ) {}

	
	//-------------------------------------------------------
	// 接口
	public override EWCGActorState State
	{
		// Reports NONE, which fromStateInfo maps back to DisableState.
		get { return EWCGActorState.NONE; }
	}
	
	/// <summary>
	/// Created with new rather than taken from a cache, so discard has nothing to return.
	/// </summary>
	public override void discard()
	{ return; }

	

	//-------------------------------------------------------
	/// 重载：检查状态
	public override AWCGActionState CheckState( long _timeline )
	{ return null; }
	
	///-----------------------------------------------
	/// 重载：状态进入
	public override void _onEnter( WCGActorLogic _caster, long _timeline )
	{ _m_alActor.BelongTeam.BattleMgr.RemoveActor(_m_alActor, _timeline); }
	///-----------------------------------------------
	/// 重载：是否可以进入状态
	public override bool canEnterState( AWCGActionState _state )
	{ return false; }
	///-----------------------------------------------
	/// 重载：状态离开
	public override void _onExit( WCGActorLogic _caster, long _timeline )
	{}
	//-------------------------------------------------------
	// 数据转换
	public override string ToString()
	{ return string.Format("无效状态, 序列号{0}", Serialize); }
	/// <summary>
	/// Carries no payload.
	/// </summary>
	public override byte[] toByteBuff()
	{ return new byte[0]; }
}





public class WCGActionMechine
{
	//-------------------------------------------------------
	// 成员变量
	public AWCGActionState   _m_sCurState;
	/// <summary>
	/// Owner actor, used for the battle manager pools and for building default states.
	/// </summary>
	public WCGActorLogic	 _m_alActor;
	
	///-----------------------------------------------
	/// 构造
	public WCGActionMechine(WCGActorLogic _actorLogic)
	{
		_m_alActor = _actorLogic;
	}


	///-----------------------------------------------
	/// 转换状态
	public bool TransToState( WCGActorLogic _caster, AWCGActionState _state )
	{
		// If the state is refused, the offered state is discarded back to its pool, so the caller
		// must not reuse it after a false result.
		if ( !_m_sCurState.canEnterState(_state) )
		{
			if( _state != null ) _state.discard();
			return false;
		}
		_EnterState(_caster, _state);
		return true;
	}
	
	///-----------------------------------------------
	/// 重置当前状态
	public void ResetToState( WCGActorLogic _caster, AWCGActionState _state )
	{ _EnterState(_caster, _state); }
	
	///-----------------------------------------------
	/// 控制状态
	public bool tryControl( WCGActorLogic _caster, EWCGControlState _state, long _endTime, long _timeline)
	{
		// When the actor is already controlled, the new kind is merged into the existing
		// ControlState. Otherwise a pooled ControlState is set up and offered through TransToState
		// first.
		if ( _m_sCurState.State == EWCGActorState.CONTROL )
		{
			ControlState sumControl = (ControlState)_m_sCurState;
			SubControlState subState = _m_alActor.BelongTeam.BattleMgr.popSubControl();
			subState.setStateInfo(_state, _endTime);
			if ( sumControl.tryAddSubState(subState, _timeline) == false )
			{
				// A rejected sub-state is returned to the pool here, because tryAddSubState did
				// not keep it.
				_m_alActor.BelongTeam.BattleMgr.pushBackSubControl(subState);
				return false;
			}
			return true;
		}
		else
		{
			ControlState sumControl = WCGSingleton<WCGControlActionStateCache>.instance.popItem();
			sumControl.createInfo(_m_alActor, _timeline);
			
			// If this transition is refused, TransToState has already discarded sumControl.
			if ( TransToState(_caster, sumControl) )
			{
				SubControlState subState = _m_alActor.BelongTeam.BattleMgr.popSubControl();
				subState.setStateInfo(_state, _endTime);
				if ( sumControl.tryAddSubState(subState, _timeline) == false )
				{
					_m_alActor.BelongTeam.BattleMgr.pushBackSubControl(subState);
					return false;
				}
				return true;
			}
		}
		
		// Reached only when the current state refuses to enter control.
		return false;
	}
	///-----------------------------------------------
	/// 移除控制
	public void RemoveControl(long _stateBits , long _timeline)
	{
		// Does nothing when the actor is not in the control state.
		if ( _m_sCurState.State == EWCGActorState.CONTROL )
		{
			ControlState sumControl = (ControlState)_m_sCurState;
			sumControl.removeSubState(_stateBits, _timeline);
		}
	}
	
	///-----------------------------------------------
	/// 进入状态
	protected void _EnterState( WCGActorLogic _caster, AWCGActionState _state )
	{
		// The old state exits before the swap and is discarded only after the new state has
		// entered. Both hooks use the new state's begin time.
		AWCGActionState oldState = _m_sCurState;
		
		if ( _m_sCurState != null )
			_m_sCurState.OnExit(_caster, _state.BeginTime);
		
		_m_sCurState = _state;
		
		if ( _m_sCurState != null )
			_m_sCurState.OnEnter(_caster, _state.BeginTime);
		
		if( oldState != null )
			oldState.discard();
	}
	
	///-----------------------------------------------
	/// 状态检查
	public void CheckState(long _timeline)
	{
		if ( _m_sCurState == null )
			return;
		
		// A state returned by CheckState is entered without canEnterState, so expiry transitions
		// such as death to disabled skip that guard.
		AWCGActionState nextState = _m_sCurState.CheckState(_timeline);
		if ( nextState == null )
			return;
		
		_EnterState(null, nextState);
	}
	
	///-----------------------------------------------
	/// 默认状态
	public AWCGActionState getDefaultState( long _timeline )
	{
		// While the position machine is in a PushPosState, the default is a move state that lasts
		// until the push ends, using the actor's speed truncated to int and its forward direction.
		// Otherwise the default is an idle state.
		if ( _m_alActor.PosMechine != null
			&& _m_alActor.PosMechine.curState != null
			&& _m_alActor.PosMechine.curState as PushPosState != null )
		{
			MoveActionState moveState = WCGSingleton<WCGMoveActionStateCache>.instance.popItem();
			moveState.createInfo(_m_alActor, _timeline, _m_alActor.PosMechine.curState.EndTime, (int)_m_alActor.move_speed, _m_alActor.Forward);
			return moveState;
		}
		
		IdleActionState idleState = WCGSingleton<WCGIdleActionStateCache>.instance.popItem();
		idleState.createInfo(_m_alActor, _timeline);
		return idleState;
	}
	
	//-------------------------------------------------------
	// 数据转换
	public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorActionStateInfo toStateInfo()
	{
		ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorActionStateInfo info 
			= new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorActionStateInfo();
		// The record holds the serial, the begin time, the state enum as an int, and the state's
		// own byte payload.
		info.setSerialize( _m_sCurState.Serialize );
		info.setBeginTime( _m_sCurState.BeginTime );
		info.setState( (int)_m_sCurState.State );
		info.setStateInfo( _m_sCurState.toByteBuff() );
		
		return info;
	}
	public void fromStateInfo( ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorActionStateInfo _info )
	{
		// Each known state is taken from its cache, or created new for NONE, and restored through
		// setInfo. Unknown values also become a DisableState.
		switch ( (EWCGActorState)_info.getState() ) 
		{
		case EWCGActorState.NONE:
			_m_sCurState = new DisableState(_m_alActor, _info.getBeginTime(), _info.getSerialize(), _info.getStateInfo());
			break;
		case EWCGActorState.ATTACK:
		{
			AttackState state = WCGSingleton<WCGAttackActionStateCache>.instance.popItem();
			state.setInfo(_m_alActor, _info.getBeginTime(), _info.getSerialize(), _info.getStateInfo());
			_m_sCurState = state;
		}
			break;
		case EWCGActorState.MOVE:
		{
			MoveActionState state = WCGSingleton<WCGMoveActionStateCache>.instance.popItem();
			state.setInfo(_m_alActor, _info.getBeginTime(), _info.getSerialize(), _info.getStateInfo());
			_m_sCurState = state;
		}
			break;
		case EWCGActorState.IDLE:
		{
			IdleActionState state = WCGSingleton<WCGIdleActionStateCache>.instance.popItem();
			state.setInfo(_m_alActor, _info.getBeginTime(), _info.getSerialize(), _info.getStateInfo());
			_m_sCurState = state;
		}
			break;
		case EWCGActorState.CONTROL:
		{
			ControlState state = WCGSingleton<WCGControlActionStateCache>.instance.popItem();
			state.setInfo(_m_alActor, _info.getBeginTime(), _info.getSerialize(), _info.getStateInfo());
			_m_sCurState = state;
		}
			break;
		case EWCGActorState.DYING:
		{
			DyingActionState state = WCGSingleton<WCGDyingActionStateCache>.instance.popItem();
			state.setInfo(_m_alActor, _info.getBeginTime(), _info.getSerialize(), _info.getStateInfo());
			_m_sCurState = state;
		}
			break;
		case EWCGActorState.DEATH:
		{
			DeathState state = WCGSingleton<WCGDeathActionStateCache>.instance.popItem();
			state.setInfo(_m_alActor, _info.getBeginTime(), _info.getSerialize(), _info.getStateInfo());
			_m_sCurState = state;
		}
			break;
			
		default:
			_m_sCurState = new DisableState(_m_alActor, _info.getBeginTime(), _info.getSerialize(), _info.getStateInfo());
			break;
		}
		
		// Runs the entry hook with no caster at the restored begin time.
		_m_sCurState.OnEnter(null, _m_sCurState.BeginTime);
	}
}





//-------------------------------------------------------
// 缓存队列
public class WCGMoveActionStateCache : _AALUnsafeCacheController<MoveActionState, MoveActionState>
{
	//-------------------------------------------------------
	public WCGMoveActionStateCache() : base(64, 256)
	{}

	//-------------------------------------------------------
	// 实现接口
	protected override MoveActionState _createItem(MoveActionState _template)
	{
		// Items are created empty with new; callers fill them through createInfo or setInfo.
		return new MoveActionState();
	}
	protected override void _discardItem(MoveActionState _item)
	{
		// The discard and reset hooks both call reset, so a pooled item is cleared whichever path
		// returns it.
		_item.reset();
	}
	protected override string _warningTxt
	{
		get{ return "WCGMoveActionStateCache"; }
	}
	/// <summary>
	/// No template setup is needed.
	/// </summary>
	protected override void _onInit(MoveActionState _template)
	{
	}
	protected override void _resetItem(MoveActionState _item)
	{
		_item.reset();
	}
}

/// <summary>
/// Pool of attack states, which fromStateInfo draws from for ATTACK.
/// </summary>
public class WCGAttackActionStateCache : _AALUnsafeCacheController<AttackState, AttackState>
{
	//-------------------------------------------------------
	public WCGAttackActionStateCache() : base(64, 256)
	{}
	
	//-------------------------------------------------------
	// 实现接口
	protected override AttackState _createItem(AttackState _template)
	{
		return new AttackState();
	}
	protected override void _discardItem(AttackState _item)
	{
		// As with the move cache, both hooks clear the item through reset.
		_item.reset();
	}
	protected override string _warningTxt
	{
		get{ return "WCGAttackActionStateCache"; }
	}
	protected override void _onInit(AttackState _template)
	{
	}
	protected override void _resetItem(AttackState _item)
	{
		_item.reset();
	}
}

/// <summary>
/// Pool of idle states, used by getDefaultState and fromStateInfo.
/// </summary>
public class WCGIdleActionStateCache : _AALUnsafeCacheController<IdleActionState, IdleActionState>
{
	//-------------------------------------------------------
	public WCGIdleActionStateCache() : base(128, 512)
	{}
	
	//-------------------------------------------------------
	// 实现接口
	protected override IdleActionState _createItem(IdleActionState _template)
	{
		return new IdleActionState();
	}
	protected override void _discardItem(IdleActionState _item)
	{
		_item.reset();
	}
	protected override string _warningTxt
	{
		get{ return "WCGIdleActionStateCache"; }
	}
	protected override void _onInit(IdleActionState _template)
	{
	}
	protected override void _resetItem(IdleActionState _item)
	{
		_item.reset();
	}
}

/// <summary>
/// Pool of dying states, used by fromStateInfo for DYING.
/// </summary>
public class WCGDyingActionStateCache : _AALUnsafeCacheController<DyingActionState, DyingActionState>
{
	//-------------------------------------------------------
	public WCGDyingActionStateCache() : base(32, 128)
	{}
	
	//-------------------------------------------------------
	// 实现接口
	protected override DyingActionState _createItem(DyingActionState _template)
	{
		return new DyingActionState();
	}
	protected override void _discardItem(DyingActionState _item)
	{
		_item.reset();
	}
	protected override string _warningTxt
	{
		get{ return "WCGDyingActionStateCache"; }
	}
	protected override void _onInit(DyingActionState _template)
	{
	}
	protected override void _resetItem(DyingActionState _item)
	{
		_item.reset();
	}
}

/// <summary>
/// Pool of control states. Calling reset on a ControlState returns its sub-state list to the battle
/// manager and clears its mask.
/// </summary>
public class WCGControlActionStateCache : _AALUnsafeCacheController<ControlState, ControlState>
{
	//-------------------------------------------------------
	public WCGControlActionStateCache() : base(32, 128)
	{}
	
	//-------------------------------------------------------
	// 实现接口
	protected override ControlState _createItem(ControlState _template)
	{
		return new ControlState();
	}
	protected override void _discardItem(ControlState _item)
	{
		// A control state taken from the cache has no sub-state list until createInfo or setInfo
		// runs.
		_item.reset();
	}
	protected override string _warningTxt
	{
		get{ return "WCGControlActionStateCache"; }
	}
	protected override void _onInit(ControlState _template)
	{
	}
	protected override void _resetItem(ControlState _item)
	{
		_item.reset();
	}
}

/// <summary>
/// Pool of death states; reset clears the end time before the item is reused.
/// </summary>
public class WCGDeathActionStateCache : _AALUnsafeCacheController<DeathState, DeathState>
{
	//-------------------------------------------------------
	public WCGDeathActionStateCache() : base(32, 128)
	{}
	
	//-------------------------------------------------------
	// 实现接口
	protected override DeathState _createItem(DeathState _template)
	{
		// New death states start with end time 0 until createInfo or setInfo sets it.
		return new DeathState();
	}
	protected override void _discardItem(DeathState _item)
	{
		_item.reset();
	}
	protected override string _warningTxt
	{
		get{ return "WCGDeathActionStateCache"; }
	}
	protected override void _onInit(DeathState _template)
	{
	}
	protected override void _resetItem(DeathState _item)
	{
		_item.reset();
	}
}
