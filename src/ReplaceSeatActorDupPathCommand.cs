/// <summary>
/// Replaces a seat actor the same way as the plain replace command, but the new actor is created
/// along the path of a given path actor instead of for a land owner. Serialization uses the same
/// 52-byte layout, with the path actor's Sid in the slot where the owner would otherwise be. New
/// and Delete add and release references on the seat and path actors. Only a path actor of type
/// NORMAL or HERO with an AI passes its path on; otherwise the new actor is created with a null
/// path.
/// </summary>
public class ReplaceSeatActorDupPathCommand : _ABasicCommand
{
	private int _m_iGroupId;
	private WCGActorLogic _m_alSeatActor;               //被替换的坑位Actor
	private WCGActorLogic _m_alPathActor;               //路径单位
	private DLMapPos _m_pPos;                                   //坑位位置
	private WCGActorRefObj _m_arActorRef;
	private WCGMobRef _m_mMobRef;
	private int _m_iLevel;
	private EWCGActorOpState _m_eActorOpState;
	public ReplaceSeatActorDupPathCommand(long _startTimeMS, int _groupId, DLMapPos _pos, WCGActorLogic _seatActor,
		WCGActorRefObj _actorRef, int _level, WCGMobRef _mobRef, WCGActorLogic _pathActor, EWCGActorOpState _state) : base(_startTimeMS)
	{
		_m_iGroupId = _groupId;
		_m_pPos = _pos;
		_m_alSeatActor = _seatActor;
		_m_alPathActor = _pathActor;
		_m_arActorRef = _actorRef;
		_m_iLevel = _level;
		_m_mMobRef = _mobRef;
		_m_eActorOpState = _state;
	}

	/// <summary>
	/// Field order must match toByteBuff: group, seat Sid, path actor Sid, x, z, actor reference
	/// id, level, mob refresh id, op state.
	/// </summary>
	public ReplaceSeatActorDupPathCommand(WCGBattleMgr _battleMgr, long _startTimeMS, byte[] _buff) : base(_startTimeMS)
	{
		PelneVia.ALProtocolBuf alProtocolBuf = new PelneVia.ALProtocolBuf(_buff);
		_m_iGroupId = alProtocolBuf.getInt();
		long actorId = alProtocolBuf.getLong();
		_m_alSeatActor = _battleMgr.GetActor(actorId);

		actorId = alProtocolBuf.getLong();
		_m_alPathActor = _battleMgr.GetActor(actorId);
		_m_pPos = new DLMapPos(alProtocolBuf.getInt(), alProtocolBuf.getInt());

		actorId = alProtocolBuf.getLong();
		_m_arActorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actorId);
		_m_iLevel = alProtocolBuf.getInt();
		long mobId = alProtocolBuf.getLong();
		_m_mMobRef = _battleMgr.DungeonRef.getMobObj(mobId);
		_m_eActorOpState = (EWCGActorOpState)alProtocolBuf.getInt();
	}

	public override EWCGCommandType CommandType
	{
		get { return EWCGCommandType.REPLACE_SEAT_ACTOR_DUP_PATH; }
	}

	public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
	{
		WCGBattleTeam team = _mgr.GetTeam(_m_iGroupId);
		//爆炸
		if (_m_alSeatActor != null)
			_m_alSeatActor.Die(_m_alSeatActor, true, 0, _timeLineMS);
		WCGActorPath owner = null;
		if (_m_alPathActor != null)
		{
			// Only NORMAL and HERO actors supply a path; for any other type, or when the AI is
			// null, owner stays null.
			if (_m_alPathActor.ActorRef.actor_type == EWCGActorType.NORMAL || _m_alPathActor.ActorRef.actor_type == EWCGActorType.HERO)
			{
				owner = _m_alPathActor == null || _m_alPathActor.AI == null ? null : _m_alPathActor.AI.ActorPath;
			}
		}

		// Unlike the plain replace command, there is no fallback to an owner's skin, so the skin
		// stays 0 unless the team's player has one for this actor reference.
		long skinId = 0;
		if (team != null && team.Player != null)
		{
			skinId = team.Player.getActorSkinID(_m_arActorRef.id);
		}

		// The path from the path actor's AI is handed to the new actor in place of an owning
		// actor.
		_mgr.RealCreateActorWithPath(_m_pPos, team, _m_arActorRef, _m_iLevel, skinId, null, _m_mMobRef, owner, _m_eActorOpState, 0, _timeLineMS);
	}

	public override byte[] toByteBuff()
	{
		// Same layout as the plain replace command: five ints and four longs, 52 bytes in all.
		var buff = PelneVia.ALProtocolBuf.allocate(4 + 8 + 8 + 4 + 4 + 8 + 4 + 8 + 4);

		buff.putInt(_m_iGroupId);
		buff.putLong(_m_alSeatActor == null ? 0 : _m_alSeatActor.Sid);
		// The path actor is stored by Sid and looked up again by GetActor when rebuilt, so it must
		// still be registered with the battle manager at that time.
		buff.putLong(_m_alPathActor == null ? 0 : _m_alPathActor.Sid);
		buff.putInt(_m_pPos.x);
		buff.putInt(_m_pPos.z);
		buff.putLong(_m_arActorRef.id);
		buff.putInt(_m_iLevel);
		buff.putLong(_m_mMobRef == null ? 0 : _m_mMobRef.refresh_id);
		buff.putInt((int)_m_eActorOpState);

		return buff.getBuf();
	}

	/// <summary>
	/// Each reference taken here for the seat and path actors is released in Delete.
	/// </summary>
	public override void New()
	{
		if (_m_alSeatActor != null)
			_m_alSeatActor.AddReference();

		if (_m_alPathActor != null)
			_m_alPathActor.AddReference();
	}

	public override void Delete()
	{
		if (_m_alSeatActor != null)
			_m_alSeatActor.DelReference();

		if (_m_alPathActor != null)
			_m_alPathActor.DelReference();
	}
}
