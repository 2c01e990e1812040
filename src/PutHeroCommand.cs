/*
 * Command that deploys a hero for a team at a requested map position. Do finds the team and hero
 * info, then asks the expand-field dealer for an empty point near the requested x, z that suits
 * the hero's move type. It hands both that point and the original position to heroDeploy. A
 * successful deploy is reported to the team's battle task manager as a single dispatch. The
 * 20-byte buffer stores group id, x, z and actor id.
 */
using UnityEngine;

public class PutHeroCommand : _ABasicCommand
{
	private int _m_iGroupId;
	private DLMapPos _m_sPos;
	private long _m_lActorId;

	public PutHeroCommand(long _startTimeMS, int _groupId, DLMapPos _pos, long _actor) : base(_startTimeMS)
	{
		_m_iGroupId = _groupId;
		_m_sPos = _pos;
		_m_lActorId = _actor;
	}

	public PutHeroCommand(long _startTimeMS, byte[] _buff) : base(_startTimeMS)
	{
		PelneVia.ALProtocolBuf alProtocolBuf = new PelneVia.ALProtocolBuf(_buff);
		_m_iGroupId = alProtocolBuf.getInt();
		_m_sPos = new DLMapPos(alProtocolBuf.getInt(), alProtocolBuf.getInt());
		_m_lActorId = alProtocolBuf.getLong();
	}

	public override EWCGCommandType CommandType
	{
		get { return EWCGCommandType.PUT_HERO; }
	}

	public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
	{
		var teamMgr = _mgr.GetTeam(_m_iGroupId);
		if (teamMgr == null)
			return;

        var hero_info = teamMgr.heroMgr.getActorHeroInfo(_m_lActorId);
        if (hero_info == null)
            return;
        
        DLMapPos realPos = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(_mgr.Map, _m_sPos.x, _m_sPos.z, hero_info.actorRef.move_type, _m_iGroupId, -1);
        // ReferenceEquals tests for a null reference without going through any overloaded
        // equality; with no free point, no deploy is attempted.
        if (object.ReferenceEquals(null, realPos)) return;

        if (teamMgr.heroMgr.heroDeploy(0, _timeLineMS, hero_info, realPos, _m_sPos))
        {
            // This is reported only when heroDeploy returns true, with a count of 1 for this hero.
            teamMgr.BattleTaskMgr.onDispatchArmy(_m_lActorId, 1, _timeLineMS);
        }
	}
	public override byte[] toByteBuff()
	{
		var buff = PelneVia.ALProtocolBuf.allocate(4 + 4 + 4 + 8);
		buff.putInt(_m_iGroupId);
		buff.putInt(_m_sPos.x);
		buff.putInt(_m_sPos.z);
		buff.putLong(_m_lActorId);
		return buff.getBuf();
	}
}
