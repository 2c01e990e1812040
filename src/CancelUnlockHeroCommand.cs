/*
 * Carries a team id and a hero id for cancelling a hero unlock, in a 12-byte int-then-long layout
 * shared by toByteBuff and the buffer constructor. Do first resolves the team, then the hero's
 * info from that team's hero manager, and returns early when either lookup yields null.
 */
using UnityEngine;

public class CancelUnlockHeroCommand : _ABasicCommand
{
    private int _m_iGroupId;                        // groupid
    private long _m_lHeroId;                        // heroId

    public CancelUnlockHeroCommand(long _startTimeMS, int _groupId, long _heroId) :
        base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_lHeroId = _heroId;
    }

    public CancelUnlockHeroCommand(long _startTimeMS, byte[] _buff) :
        base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = buff.getInt();
        _m_lHeroId = buff.getLong();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.CANCEL_UNLOCK; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam _team = _mgr.GetTeam(_m_iGroupId);
        if (_team == null)
            return;

        // 看看是否可以解锁
        WCGActorHeroMgr.WCGActorHeroInfo _info = _team.heroMgr.getActorHeroInfo(_m_lHeroId);
        if (_info == null)
            return;

    }

    public override byte[] toByteBuff()
    {
        // The record is 12 bytes: a 4-byte group id followed by an 8-byte hero id.
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(12);
        buff.putInt(_m_iGroupId);
        buff.putLong(_m_lHeroId);

        return buff.getBuf();
    }
}
