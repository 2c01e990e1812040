/*
 * Revives a team's hero immediately when the team can afford the revive-now cost. Do runs a chain
 * of guards: team, then hero info, then ReliveNowCost checked with ResourceMgr.Enough. It calls
 * reliveHeroNow only once all of them pass. The 12-byte wire form holds the group id and the hero
 * id.
 */
using UnityEngine;

public class ReliveHeroNowCommand : _ABasicCommand
{
    private int _m_iGroupId;                        // groupid
    private long _m_lHeroId;                        // heroId

    public ReliveHeroNowCommand(long _startTimeMS, int _groupId, long _heroId) :
        base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_lHeroId = _heroId;
    }

    public ReliveHeroNowCommand(long _startTimeMS, byte[] _buff) :
        base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = buff.getInt();
        _m_lHeroId = buff.getLong();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.RELIVE_HERO_NOW; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam _team = _mgr.GetTeam(_m_iGroupId);
        if (_team == null)
            return;

        // 看看是否可以立即复活这个hero
        WCGActorHeroMgr.WCGActorHeroInfo _info = _team.heroMgr.getActorHeroInfo(_m_lHeroId);
        if (_info == null)
            return;

        // Enough only tests the cost here; this method itself takes nothing from ResourceMgr.
        if (!_team.ResourceMgr.Enough(_info.ReliveNowCost))
            return;

        _team.heroMgr.reliveHeroNow(_info, 0, _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        // The layout is a 4-byte group id, then an 8-byte hero id, the same order the buffer
        // constructor reads.
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(12);
        buff.putInt(_m_iGroupId);
        buff.putLong(_m_lHeroId);

        return buff.getBuf();
    }
}
