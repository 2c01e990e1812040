/*
 * Tracks where a battle actor stands through position states (idle, move, push, teleport and a
 * non-occupying none state) and turns each into a per-frame view position. WCGPositionMechine
 * holds the current state. EnterState lets that state veto through canEnterState before SetState
 * swaps it, and CheckState replaces a timed state with an idle one once its end time passes.
 * SetState exits the old state, moves the actor's occupancy on the map, enters the new state with
 * the old one so it starts from the old view position and speed, then discards the old state and
 * updates area membership. View registration on the map is refreshed separately through
 * refreshPosView and doRefreshView, and toStateInfo and fromStateInfo carry the state in a
 * protocol message.
 */
using UnityEngine;
using ZALSALIO.p010_BattleOp;

//--------------------坐标状态--------------------

/// <summary>
/// 坐标状态, 无效, 待机, 移动, 推*, 传送
/// </summary>
public abstract class PositionState
{
    /// <summary>
    /// Logical start and end of the state in milliseconds, compared with the timeline passed to
    /// CheckState and canEnterState.
    /// </summary>
    protected long _m_lBeginTime;
    protected long _m_lEndTime;
    /// <summary>
    /// Logical map point of the state. Move and push states pass their destination here, so map
    /// occupancy follows the end point for the whole movement.
    /// </summary>
    protected DLMapPos _m_vPos;
    /// <summary>
    /// Last view position computed by TickFrame, or the entry position for states that do not move.
    /// </summary>
    protected Vector3 viewPos;

    /// <summary>
    /// View position captured in _onEnter, taken from the logical point or from the previous
    /// state's GetFinalViewPos, so a new state starts where the previous one was last drawn.
    /// </summary>
    protected Vector3 viewBeginPos;


    /// <summary>
    /// Owning controller, assigned only in OnEnter.
    /// </summary>
    protected WCGPositionMechine mechine;
    public abstract EWCGPosState State
    {
        get;
    }


    /// <summary>
    /// 检查是否到了下一状态的时间点
    /// </summary>
    /// <param name="_timeLine">检测的时间点</param>
    /// <returns>状态不到检查点, 则返回null</returns>
    public abstract PositionState CheckState(long _timeLine);

    /// <summary>
    /// 逻辑帧驱动函数，返回当前坐标
    /// </summary>
    /// <param name="_timeLine"></param>
    /// <returns></returns>
    public abstract Vector3 TickFrame(double _timeLine);

    /// <summary>
    /// 检查当前状态是否能否下一个状态替代
    /// </summary>
    /// <param name="_state"></param>
    /// <param name="_timeline"></param>
    /// <returns></returns>
    public abstract bool canEnterState(PositionState _state, long _timeline);
    protected abstract void _onEnter(PositionState _exitState);
    protected abstract void _onExit(PositionState _enterState);

    public abstract float GetViewSpeed();
    public abstract Vector3 GetFinalViewPos();
    public abstract byte[] toByteBuff();
    public abstract bool isStateEnterPoint
    {
        get;
    }

    public abstract void fromByteBuff(byte[] _buff);

    protected PositionState(DLMapPos _pos, long _beginTimeMS, long _endTimeMS)
    {
        _m_vPos = new DLMapPos(_pos);
        _m_lBeginTime = _beginTimeMS;
        _m_lEndTime = _endTimeMS;
    }

    public long EndTime  
    {
        get
        {
            return _m_lEndTime;
        }
    }

    public long BeginTime 
    {
        get
        {
            return _m_lBeginTime;
        }
    }

    public DLMapPos Pos
    {
        get
        {
            return _m_vPos;
        }
    }

    /// <summary>
    /// Sets the controller before running the subclass hook, then records a position log entry
    /// stamped with the state's begin time.
    /// </summary>
    public void OnEnter(WCGPositionMechine _mechine, PositionState _exitState)
    {
        mechine = _mechine;
        _onEnter(_exitState);
        ActorInfoLog.AddLog(_m_lBeginTime, mechine.actorLogic, ActorInfoLog.LogType.POSITION);
    }

    public void OnExit(PositionState _enterState)
    {
        _onExit(_enterState);
    }

    /// <summary>
    /// Called by the controller only after the next state has entered; the move and push states
    /// return their pooled fade here.
    /// </summary>
    public virtual void OnDiscard()
    {

    }
}

/// <summary>
/// 待机状态
/// </summary>
public class IdlePosSate : PositionState
{
    /// <summary>
    /// Begin and end times are equal, and CheckState never returns a follow-up, so an idle state
    /// lasts until another state replaces it.
    /// </summary>
    public IdlePosSate(DLMapPos _pos, long _beginTimeMS)
        :base(_pos, _beginTimeMS, _beginTimeMS)
    {
    }

    public override EWCGPosState State
    {
        get
        {
            return EWCGPosState.IDLE;
        }
    }

    public override bool isStateEnterPoint
    {
        get
        {
            return true;
        }
    }

    //直接返回当前坐标
    public override Vector3 TickFrame(double _timeLine)
    {
        // Stays at the position fixed in _onEnter.
        return viewPos;
    }

    public override PositionState CheckState(long _timeLine)
    {
        return null;
    }

    public override bool canEnterState(PositionState _state, long _timeline)
    {
        // Any state may replace idle at any time.
        return true;
    }

    protected override void _onEnter(PositionState _exitState)
    {
        if (_exitState == null)
        {
            // With no previous state, as at first placement or restore, the view comes from the
            // logical map point. Otherwise the actor stays where the previous state last drew it.
            viewPos = viewBeginPos = _m_vPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map);
        }
        else
        {
            viewPos = viewBeginPos = _exitState.GetFinalViewPos();
        }

    }
    protected override void _onExit(PositionState _enterState)
    {
    }

    public override float GetViewSpeed()
    {
        return 0;
    }

    public override Vector3 GetFinalViewPos()
    {
        return viewPos;
    }

    public override string ToString()
    {
        return string.Format("待机位置, 坐标:{0}", _m_vPos);
    }

    public override byte[] toByteBuff()
    {
        // Idle carries no extra data beyond the fields toStateInfo already writes.
        return new byte[] { };
    }

    public override void fromByteBuff(byte[] _buff)
    {
    }
}
/// <summary>
/// 移动状态
/// </summary>
public class MovePosState : PositionState
{
    /// <summary>
    /// Begin and end points of the move; endPos is also passed to the base as the logical position,
    /// and fromByteBuff overwrites both.
    /// </summary>
    private DLMapPos beginPos;
    private DLMapPos endPos;

    //位置估值器
    private AccDecFade posFade;
    
    public MovePosState(DLMapPos _beginPos, DLMapPos _endPos, long _beginTimeMS, long _endTimeMS)
        :base(_endPos, _beginTimeMS, _endTimeMS)
    {
        beginPos = new DLMapPos(_beginPos);
        endPos = new DLMapPos(_endPos);
    }
    

    public override EWCGPosState State
    {
        get
        {
            return EWCGPosState.MOVE;
        }
    }

    public override bool isStateEnterPoint
    {
        get
        {
            return true;
        }
    }

    public DLMapPos aaendPos
    {
        get 
		{
			return endPos;
		}
    }

    /// <summary>
    /// Until _onEnter creates the fade, the actor is held at its start. After that, the view is
    /// interpolated from viewBeginPos toward endPos by the fraction the fade has completed.
    /// </summary>
    public override Vector3 TickFrame(double _timeLine)
    {
        if (posFade == null)
        {
            return viewBeginPos;
        }
        else
        {
            viewPos = DLMapPos.Percent(viewBeginPos, endPos, posFade.curDistancePer, _AWCGGStageBattle.instance.BattleMgr.Map);
            return viewPos;
        }
    }

    public override PositionState CheckState(long _timeLine)
    {
        if (_timeLine >= _m_lEndTime)
        {
            // Once the end time is reached, the move resolves into idle at its destination,
            // beginning at the checked time.
            return new IdlePosSate(endPos, _timeLine);
        }
        return null;
    }

    /// <summary>
    /// After the end time any state may replace the move. Before it, only a non-idle state can
    /// interrupt, such as a push, a teleport or another move.
    /// </summary>
    public override bool canEnterState(PositionState _state, long _timeline)
    {
        if (_timeline >= _m_lEndTime)
        {
            return true;
        }

        if (_state.State == EWCGPosState.IDLE)
        {
            return false;
        }

        return true;
    }

    protected override void _onEnter(PositionState _exitState)
    {
        if (_exitState == null)
        {
            viewPos = viewBeginPos = _m_vPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map);

            posFade = WCGSingleton<WCGAccDecFadeCache>.instance.popItem();
            // Fade duration is the logical duration plus 100 ms, in seconds, with a 0.05 s ramp up
            // from rest; a move from 500 to 1500 ms gives totalTime 1.1. Distance is measured from
            // the view start, not from beginPos.
            posFade.initInfo(0, 0.05f, DLMapPos.Distance(endPos, viewBeginPos), (_m_lEndTime - _m_lBeginTime + 100) / 1000f);

        }
        else
        {
            // Continues from where the interrupted state was drawn and at its current speed, so a
            // chained move neither jumps nor restarts from zero.
            viewPos = viewBeginPos = _exitState.GetFinalViewPos();

            posFade = WCGSingleton<WCGAccDecFadeCache>.instance.popItem();
            posFade.initInfo(_exitState.GetViewSpeed(), 0.05f, DLMapPos.Distance(endPos, viewBeginPos), (_m_lEndTime - _m_lBeginTime + 100) / 1000f);

        }
    }
    protected override void _onExit(PositionState _enterState)
    {
    }

    public override void OnDiscard()
    {
        // Returns the fade to the cache. The controller calls this only after the next state has
        // read GetFinalViewPos and GetViewSpeed.
        WCGSingleton<WCGAccDecFadeCache>.instance.pushBackCacheItem(posFade);
        posFade = null;
    }

    public override float GetViewSpeed()
    {
        if (posFade == null)
        {
            return 0;
        }
        else
        {
            // Read from the fade at the current frame time, so a following state's entry speed is
            // the speed at the moment of the switch.
            return posFade.curSpeed;
        }
    }

    public override Vector3 GetFinalViewPos()
    {
        // With no fade, the move counts as fully travelled.
        return DLMapPos.Percent(viewBeginPos, endPos, posFade == null ? 1 : posFade.curDistancePer, _AWCGGStageBattle.instance.BattleMgr.Map);
    }

    public override string ToString()
    {
        return string.Format("移动, 起点:{0}, 终点{1}", beginPos, endPos);
    }

    public override byte[] toByteBuff()
    {
        // Sixteen bytes holding four ints in the order begin x, begin z, end x, end z, which is
        // the order fromByteBuff reads.
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(4 * 4);
        buf.putInt(beginPos.x);
        buf.putInt(beginPos.z);
        buf.putInt(endPos.x);
        buf.putInt(endPos.z);

        return buf.getBuf();
    }

    public override void fromByteBuff(byte[] _buff)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buff);
        // Reads in the order toByteBuff writes; the base position and any running fade are left as
        // they are.
        beginPos = new DLMapPos(buf.getInt(), buf.getInt());
        endPos = new DLMapPos(buf.getInt(), buf.getInt());
    }
}

/// <summary>
/// 传送位置状态
/// </summary>
public class TeleportPosState : PositionState
{
    private DLMapPos _m_pPos;
    private Vector3 _m_vPosVector;

    public TeleportPosState(DLMapPos _pos, long _beginTimeMS, long _endTimeMS)
        : base(_pos, _beginTimeMS, _endTimeMS)
    {
        _m_pPos = new DLMapPos(_pos);
        // The view position is computed once here, so the actor appears at the target immediately
        // and stays there for the whole state.
        _m_vPosVector = _pos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map);
    }

    public override EWCGPosState State
    {
        get
        {
            return EWCGPosState.TELEPORT;
        }
    }

    public override bool isStateEnterPoint
    {
        get
        {
            return true;
        }
    }

    public override Vector3 TickFrame(double _timeLine)
    {
        return _m_vPosVector;
    }

    public override PositionState CheckState(long _timeLine)
    {
        // At the end time the teleport settles into idle at the same point.
        if (_timeLine >= _m_lEndTime)
        {
            return new IdlePosSate(_m_pPos, _timeLine);
        }
        return null;
    }

    /// <summary>
    /// Before the end time, only states other than idle and move can replace a teleport, such as a
    /// push or another teleport.
    /// </summary>
    public override bool canEnterState(PositionState _state, long _timeline)
    {
        if (_timeline >= _m_lEndTime)
        {
            return true;
        }

        if(_state.State == EWCGPosState.IDLE || _state.State == EWCGPosState.MOVE)
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// Nothing to set up: the constructor already fixed the view position and no fade is used.
    /// </summary>
    protected override void _onEnter(PositionState _exitState)
    {

    }
    protected override void _onExit(PositionState _enterState)
    {
    }

    public override float GetViewSpeed()
    {
        return 0;
    }

    public override Vector3 GetFinalViewPos()
    {
        return _m_vPosVector;
    }

    public override string ToString()
    {
        return string.Format("传送, 终点{0}", _m_pPos);
    }

    public override byte[] toByteBuff()
    {
        // Eight bytes: target x, then z.
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(2 * 4);
        buf.putInt(_m_pPos.x);
        buf.putInt(_m_pPos.z);


        return buf.getBuf();
    }

    public override void fromByteBuff(byte[] _buff)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buff);
        _m_pPos = new DLMapPos(buf.getInt(), buf.getInt());
    }
}

/// <summary>
/// 推状态
/// </summary>
public class PushPosState : PositionState
{
    private DLMapPos beginPos;
    private DLMapPos endPos;

    //位置估值器
    private AccDecFade posFade;

    /// <summary>
    /// Same layout as the move state; the destination also becomes the base position that occupies
    /// the map.
    /// </summary>
    public PushPosState(DLMapPos _beginPos, DLMapPos _endPos, long _beginTimeMS, long _endTimeMS)
        : base(_endPos, _beginTimeMS, _endTimeMS)
    {
        beginPos = new DLMapPos(_beginPos);
        endPos = new DLMapPos(_endPos);
    }

    public override EWCGPosState State
    {
        get
        {
            return EWCGPosState.PUSH;
        }
    }

    public override bool isStateEnterPoint
    {
        get
        {
            return true;
        }
    }

    public override Vector3 TickFrame(double _timeLine)
    {
        if (posFade == null)
        {
            return viewBeginPos;
        }
        else
        {
            viewPos = DLMapPos.Percent(viewBeginPos, endPos, posFade.curDistancePer, _AWCGGStageBattle.instance.BattleMgr.Map);
            return viewPos;
        }
    }

    public override PositionState CheckState(long _timeLine)
    {
        if (_timeLine >= _m_lEndTime)
        {
            return new IdlePosSate(endPos, _timeLine);
        }
        return null;
    }

    /// <summary>
    /// Same rule as teleport: neither idle nor move can cut a push short before its end time.
    /// </summary>
    public override bool canEnterState(PositionState _state, long _timeline)
    {
        if (_timeline >= _m_lEndTime)
        {
            return true;
        }

        if (_state.State == EWCGPosState.IDLE || _state.State == EWCGPosState.MOVE)
        {
            return false;
        }

        return true;
    }

    protected override void _onEnter(PositionState _exitState)
    {
        if (_exitState == null)
        {
            viewPos = viewBeginPos = _m_vPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map);

            posFade = WCGSingleton<WCGAccDecFadeCache>.instance.popItem();
            // Unlike a move, the fade uses the exact logical duration and accTime 0, so the actor
            // moves at cruise speed from the start. A 400 ms push over 2 units runs at 5 units per
            // second.
            posFade.initInfo(0, 0, DLMapPos.Distance(endPos, viewBeginPos), (_m_lEndTime - _m_lBeginTime) / 1000f);

        }
        else
        {
            viewPos = viewBeginPos = _exitState.GetFinalViewPos();

            posFade = WCGSingleton<WCGAccDecFadeCache>.instance.popItem();
            posFade.initInfo(_exitState.GetViewSpeed(), 0, DLMapPos.Distance(endPos, viewBeginPos), (_m_lEndTime - _m_lBeginTime) / 1000f);

        }
    }
    protected override void _onExit(PositionState _enterState)
    {
    }

    /// <summary>
    /// Returns the borrowed fade to the cache, as in the move state.
    /// </summary>
    public override void OnDiscard()
    {
        WCGSingleton<WCGAccDecFadeCache>.instance.pushBackCacheItem(posFade);
        posFade = null;
    }

    public override float GetViewSpeed()
    {
        if (posFade == null)
        {
            return 0;
        }
        else
        {
            return posFade.curSpeed;
        }
    }

    public override Vector3 GetFinalViewPos()
    {
        return DLMapPos.Percent(viewBeginPos, endPos, posFade == null ? 1 : posFade.curDistancePer, _AWCGGStageBattle.instance.BattleMgr.Map);
    }

    public override string ToString()
    {
        return string.Format("推, 起点:{0}, 终点{1}", beginPos, endPos);
    }

    public override byte[] toByteBuff()
    {
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(4 * 4);
        buf.putInt(beginPos.x);
        buf.putInt(beginPos.z);
        buf.putInt(endPos.x);
        buf.putInt(endPos.z);

        return buf.getBuf();
    }

    public override void fromByteBuff(byte[] _buff)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buff);
        beginPos = new DLMapPos(buf.getInt(), buf.getInt());
        endPos = new DLMapPos(buf.getInt(), buf.getInt());
    }
}


/// <summary>
/// 销毁位置状态
/// </summary>
public class NonePosSate : PositionState
{
    /// <summary>
    /// Used when the actor is removed. isStateEnterPoint is false, so entering this state releases
    /// the map point and joins no area.
    /// </summary>
    public NonePosSate(DLMapPos _pos, long _beginTimeMS)
        : base(_pos, _beginTimeMS, _beginTimeMS)
    {
    }

    public override EWCGPosState State
    {
        get
        {
            return EWCGPosState.NONE;
        }
    }

    public override bool isStateEnterPoint
    {
        get
        {
            return false;
        }
    }

    public override Vector3 TickFrame(double _timeLine)
    {
        // Keeps the last position drawn by the previous state.
        return viewPos;
    }

    public override PositionState CheckState(long _timeLine)
    {
        return null;
    }

    public override bool canEnterState(PositionState _state, long _timeline)
    {
        return true;
    }

    protected override void _onEnter(PositionState _exitState)
    {
        if (_exitState == null)
        {
            viewPos = viewBeginPos = _m_vPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map);
        }
        else
        {
            viewPos = viewBeginPos = _exitState.GetFinalViewPos();
        }

    }
    protected override void _onExit(PositionState _enterState)
    {
    }

    public override float GetViewSpeed()
    {
        return 0;
    }

    public override Vector3 GetFinalViewPos()
    {
        return viewPos;
    }

    public override string ToString()
    {
        return string.Format("无效位置, 坐标:{0}", _m_vPos);
    }

    public override byte[] toByteBuff()
    {
        return new byte[] { };
    }

    public override void fromByteBuff(byte[] _buff)
    {
    }
}

//--------------------位置控制器--------------------

/// <summary>
/// 角色位置控制器
/// </summary>
public class WCGPositionMechine 
{
    /// <summary>
    /// 当前状态
    /// </summary>
    public PositionState curState;

    /// <summary>
    /// 对应的逻辑体
    /// </summary>
    public WCGActorLogic actorLogic;

    /// <summary>
    /// Map point where the actor's view is currently registered; meaningful only while
    /// _m_bIsViewEnable is true.
    /// </summary>
    private int _m_iCurViewPosX;
    private int _m_iCurViewPosZ;
    private bool _m_bIsViewEnable;
    /// <summary>
    /// Set by refreshPosView and cleared by both refresh methods, so doRefreshView acts only once
    /// per request.
    /// </summary>
    private bool _m_bNeedRefresh;

    /// <summary>
    /// 当前坐标区域
    /// </summary>
    private WCGBattleAreaMgr.WCGBattleAreaInfo _m_aiAreaInfo;

    /// <summary>
    /// 初始化构造
    /// </summary>
    public WCGPositionMechine(WCGActorLogic _actorLogic)
    {
        actorLogic = _actorLogic;
        _m_aiAreaInfo = null;

        _m_iCurViewPosX = 0;
        _m_iCurViewPosZ = 0;
        _m_bIsViewEnable = false;
        _m_bNeedRefresh = false;
    }

    /// <summary>
    /// Registers the view at the current state's point without checking the flag or leaving a
    /// previously registered point. With no state, or a non-occupying one, it only marks the view
    /// as unregistered.
    /// </summary>
    public void directRefreshView()
    {
        _m_bNeedRefresh = false;

        if (curState == null)
        {
            _m_bIsViewEnable = false;
            return;
        }

        if (curState.isStateEnterPoint)
        {
            int _x = curState.Pos.x;
            int _z = curState.Pos.z;

            actorLogic.BelongTeam.BattleMgr.Map.EnterPointView(_x, _z, actorLogic);
            _m_iCurViewPosX = _x;
            _m_iCurViewPosZ = _z;
            _m_bIsViewEnable = true;
        }
        else
        {
            _m_bIsViewEnable = false;
        }
    }
    /// <summary>
    /// Moves the view registration to match the current state. Nothing happens unless a refresh was
    /// requested, and a state on the already registered point changes nothing, so the same point is
    /// not left and re-entered.
    /// </summary>
    public void doRefreshView()
    {
        if (!_m_bNeedRefresh)
        {
            return;
        }

        _m_bNeedRefresh = false;


        if (curState == null)
        {
            if (_m_bIsViewEnable)
            {
                // With no state left, only an existing registration has to be undone.
                actorLogic.BelongTeam.BattleMgr.Map.LeavePointView(_m_iCurViewPosX, _m_iCurViewPosZ, actorLogic);
                _m_bIsViewEnable = false;
            }
            return;
        }
        if (curState.isStateEnterPoint)
        {
            int _x = curState.Pos.x;
            int _z = curState.Pos.z;

            if (_m_bIsViewEnable && _m_iCurViewPosX == _x && _m_iCurViewPosZ == _z)//状态改变后的点与之前点一样
            {
                return;
            }
            else
            {
                //禅离状态中的点, 如果之前有状态, 且该状态的坐标点有效
                if (_m_bIsViewEnable)
                {
                    // The old point is left before the new one is entered and recorded.
                    actorLogic.BelongTeam.BattleMgr.Map.LeavePointView(_m_iCurViewPosX, _m_iCurViewPosZ, actorLogic);
                    _m_bIsViewEnable = false;
                }

                actorLogic.BelongTeam.BattleMgr.Map.EnterPointView(_x, _z, actorLogic);
                _m_iCurViewPosX = _x;
                _m_iCurViewPosZ = _z;
                _m_bIsViewEnable = true;
            }
        }
        else
        {
            // A non-occupying state, such as none, drops the view registration.
            if (_m_bIsViewEnable)
            {
                actorLogic.BelongTeam.BattleMgr.Map.LeavePointView(_m_iCurViewPosX, _m_iCurViewPosZ, actorLogic);
                _m_bIsViewEnable = false;
            }
        }
    }

    /// <summary>
    /// 坐标点及视野点刷新
    /// </summary>
    public void refreshPosView()
    {
        // During battle the refresh is deferred by queuing the actor with the battle manager, and
        // the flag makes a later doRefreshView act. Before the battle starts, the refresh runs at
        // once.
        if (actorLogic.BelongTeam.BattleMgr.isBattleStart)
        {
            _m_bNeedRefresh = true;
            actorLogic.BelongTeam.BattleMgr.addNeedRefreshViewActor(actorLogic);
        }
        else
        {
            _m_bNeedRefresh = true;
            doRefreshView();
        }
    }

    /// <summary>
    /// 通过进入状态
    /// </summary>
    public void EnterState(PositionState _state, long _timeline)
    {
        // Only the current state can veto; with no current state, any state is accepted. A refused
        // state is dropped without OnEnter or OnDiscard.
        if(curState!=null && !curState.canEnterState(_state, _timeline))
        {
            return;
        }

        SetState(_state);
    }

    public void SetState(PositionState _state)
    {
        PositionState _oldState = curState;
        // Idle to idle is ignored, so the existing idle keeps its begin time and view position and
        // the new object is never entered.
        if (_oldState is IdlePosSate && _state is IdlePosSate)
        {
            return;
        }

        if (_oldState != null)
        {
            // Exit runs before curState changes.
            _oldState.OnExit(_state);
        }

        curState = _state;
        if (curState != null)
        {
            //当前状态为, 占坐标点进入状态, 之前状态存在
            if (curState.isStateEnterPoint)
            {
                // When both the old and new states occupy points: if the points differ, the old
                // one is released and the new one taken. If they match but the map records another
                // actor for this actor's move type there, the point is claimed again. Otherwise
                // occupancy stays as it is.
                if (_oldState != null && _oldState.isStateEnterPoint)
                {
                    //坐标点位置不一样
                    if (_oldState.Pos.x != curState.Pos.x || _oldState.Pos.z != curState.Pos.z)
                    {
                        //离开之前点
                        actorLogic.BelongTeam.BattleMgr.Map.LeavePoint(_oldState.Pos, actorLogic);
                        //进入之后点
                        actorLogic.BelongTeam.BattleMgr.Map.EnterPoint(curState.Pos, actorLogic);
                    }
                    //坐标点位置一样, 但坐标点上的角色不是该角色
                    else if (actorLogic.BelongTeam.BattleMgr.Map.GetPointInfo(curState.Pos).getActor(actorLogic.ActorRef.move_type) != actorLogic)
                    {
                        //进入之后点
                        actorLogic.BelongTeam.BattleMgr.Map.EnterPoint(curState.Pos, actorLogic);
                    }
                }
                else
                {
                    // Coming from no state or from the none state, the point is only entered.
                    actorLogic.BelongTeam.BattleMgr.Map.EnterPoint(curState.Pos, actorLogic);
                }
            }
            else
            {
                // Switching to a non-occupying state releases the old point if the old state held
                // one.
                if (_oldState != null && _oldState.isStateEnterPoint)
                {
                    //离开之前点
                    actorLogic.BelongTeam.BattleMgr.Map.LeavePoint(_oldState.Pos, actorLogic);
                }
            }

            // OnEnter must run before the old state is discarded. The new state's _onEnter reads
            // the old state's GetFinalViewPos and GetViewSpeed, which depend on the fade that
            // OnDiscard returns to the cache.
            curState.OnEnter(this, _oldState);

            if(_oldState!=null)
            {
                _oldState.OnDiscard();
            }


            DLMapPos _pos = curState.Pos;
            WCGBattleAreaMgr _mgr = actorLogic.BelongTeam.BattleMgr.areaMgr;
            // Area coordinates come from the logical point, so a move counts in its destination's
            // area from the moment it starts.
            int _areaX = _mgr.calAreaPos(_pos.x);
            int _areaZ = _mgr.calAreaPos(_pos.z);

            // Area membership changes only when the area coordinates differ or no area is recorded
            // yet.
            if (_m_aiAreaInfo == null || _areaX != _m_aiAreaInfo.areaX || _areaZ != _m_aiAreaInfo.areaZ)
            {
                if (_m_aiAreaInfo != null)
                {
                    _m_aiAreaInfo.rmvActor(actorLogic);
                }

                //玩家的移动阵营, 位置为none
                if (curState.State != EWCGPosState.NONE)
                {
                    // Only a state other than none joins the new area; entering none removes the
                    // actor from its old area without reassigning _m_aiAreaInfo.
                    _m_aiAreaInfo = _mgr.getAreaInfo(_areaX, _areaZ);
                    if (_m_aiAreaInfo != null)
                    {
                        // If getAreaInfo finds no area, the actor belongs to none until the area
                        // changes again.
                        _m_aiAreaInfo.addActor(actorLogic);
                    }
                }
            }

        }
    }

    /// <summary>
    /// 检查状态是否结束
    /// </summary>
    public void CheckState(long _timeline)
    {
        // Without a state there is nothing to expire.
        if (curState == null)
        {
            return;
        }

        // Timed transitions skip canEnterState and go straight to SetState.
        PositionState _state = curState.CheckState(_timeline);
        if(_state != null)
        {
            SetState(_state);
        }
    }

    /// <summary>
    /// 帧驱动，驱动逻辑状态
    /// </summary>
    public Vector3 TickFrame(double _time)
    {
        if (curState != null)
        {
            return curState.TickFrame(_time);
        }

        // Without a state, the view position is the world origin.
        return Vector3.zero;
    }
    
    /// <summary>
    /// 当师傅被销毁时释放状态
    /// </summary>
    public void discard()
    {
        // Requires a current state, whose point is reused so the none state releases the map
        // point. The area is removed explicitly afterwards, because the area update in SetState
        // does not run when the area coordinates stay the same.
        SetState(new NonePosSate(curState.Pos, 0));

        if(_m_aiAreaInfo!=null)
        {
            _m_aiAreaInfo.rmvActor(actorLogic);
        }

        _m_aiAreaInfo = null;
    }


    /// <summary>
    /// 转变为状态信息
    /// </summary>
    public ZALSALIO_010_002_Iner_ActorPosStateInfo toStateInfo()
    {
        ZALSALIO_010_002_Iner_ActorPosStateInfo _info = new ZALSALIO_010_002_Iner_ActorPosStateInfo();

        // Requires a current state; the state-specific bytes from toByteBuff travel alongside the
        // common fields.
        _info.setState((int)curState.State);
        _info.setPosBeginTimeMS(curState.BeginTime);
        _info.setPosEndTimeMS(curState.EndTime);
        _info.setPos(WCGBattleCommon.toMapPos(curState.Pos));
        _info.setStateOtherInfo(curState.toByteBuff());

        return _info;
    }

    /// <summary>
    /// 初始化地图区域
    /// </summary>
    public void initProtocolArea(WCGBattleAreaMgr.WCGBattleAreaInfo _areaInfo)
    {
        // Sets the area directly without calling addActor. It pairs with fromStateInfo, which does
        // not touch areas.
        _m_aiAreaInfo = _areaInfo;
    }

    /// <summary>
    /// 从数据中初始化角色状态
    /// </summary>
    public void fromStateInfo(ZALSALIO_010_002_Iner_ActorPosStateInfo _info)
    {
        EWCGPosState _type = (EWCGPosState)_info.getState();
        DLMapPos _pos = new DLMapPos(_info.getPos().getX(), _info.getPos().getZ());

        // Move and push are built with the message point as both ends. fromByteBuff then restores
        // the real begin and end, while the base position stays the message point.
        switch (_type)
        {
            case EWCGPosState.NONE:
                {
                    curState = new NonePosSate(_pos, _info.getPosBeginTimeMS());
                }
                break;
            case EWCGPosState.IDLE:
                {
                    curState = new IdlePosSate(_pos, _info.getPosBeginTimeMS());

                }
                break;
            case EWCGPosState.MOVE:
                {
                    curState = new MovePosState(_pos, _pos, _info.getPosBeginTimeMS(), _info.getPosEndTimeMS());
                }
                break;
            case EWCGPosState.TELEPORT:
                {
                    curState = new TeleportPosState(_pos, _info.getPosBeginTimeMS(), _info.getPosEndTimeMS());
                }
                break;
            case EWCGPosState.PUSH:
                {
                    curState = new PushPosState(_pos, _pos, _info.getPosBeginTimeMS(), _info.getPosEndTimeMS());
                }
                break;
            // An unknown state value leaves curState as it was before the call.
            default:
                break;
        }

        curState.fromByteBuff(_info.getStateOtherInfo());

        // Occupancy is entered directly rather than through SetState, so no previous state is
        // exited or discarded.
        if (curState.isStateEnterPoint)
        {
            actorLogic.BelongTeam.BattleMgr.Map.EnterPoint(curState.Pos, actorLogic);
        }

        // Entered with no previous state, so the view starts at the logical point and a move or
        // push fade starts from rest.
        curState.OnEnter(this, null);
    }
}
