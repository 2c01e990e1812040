/*
 * Starts a surrender for one team by calling startSurrender on its camp info, passing the team and
 * the command's timeline time. The only payload is the 4-byte team id, and an id with no matching
 * team makes Do do nothing.
 */
using UnityEngine;

public class SurrenderCommand : _ABasicCommand
{
    private int _m_iTeamId;                    // 投降方id

    public SurrenderCommand(long _startTimeMS, int _teamId) : base(_startTimeMS)
    {
        _m_iTeamId = _teamId;
    }

    public SurrenderCommand(long _startTimeMS, byte[] _buff) : base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_iTeamId = buff.getInt();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.SURRENDER_OP; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam _team = _mgr.GetTeam(_m_iTeamId);
        if (_team == null) return;
        _team.campInfo.startSurrender(_team, _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(4);
        buff.putInt(_m_iTeamId);

        return buff.getBuf();
    }
}
