/*
 * Carries a group id and a hero id for unlocking a hero, in the same 12-byte int-then-long layout
 * as the other hero commands. Do resolves the team, then the hero info from that team's hero
 * manager, and returns early when either is missing.
 */
using UnityEngine;

public class UnlockHeroCommand : _ABasicCommand
{
    private int _m_iGroupId;                        // groupid
    private long _m_lHeroId;                        // heroId
    
    public UnlockHeroCommand(long _startTimeMS, int _groupId, long _heroId) :
        base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_lHeroId = _heroId;
    }

    public UnlockHeroCommand(long _startTimeMS, byte[] _buff) :
        base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        // The read order must mirror toByteBuff: group id first, then hero id.
        _m_iGroupId = buff.getInt();
        _m_lHeroId = buff.getLong();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.UNLOCK_HERO; } }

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
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(12);
        buff.putInt(_m_iGroupId);
        buff.putLong(_m_lHeroId);

        return buff.getBuf();
    }
}
