/*
 * Carries one team's yes-or-no answer to a surrender vote as a timed battle command. The two
 * constructors build it either from values or from a received buffer. Do routes the answer to the
 * team's camp info. toByteBuff writes the same fields in the same order that the buffer
 * constructor reads them.
 */
using UnityEngine;

public class AcceptSurrenderCommand : _ABasicCommand
{
    private int _m_iTeamId;                     // 接受投降队伍的id
    private bool _m_bIsAccept;                  // 是否接受投降， 可以用整形作为标记



    public AcceptSurrenderCommand(long _startTimeMS, int _teamId, bool _accept) : base(_startTimeMS)
    {
        _m_iTeamId = _teamId;
        _m_bIsAccept = _accept;
    }

    public AcceptSurrenderCommand(long _startTimeMS, byte[] _buff) : base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_iTeamId = buff.getInt();
        // Any nonzero byte counts as accepting; toByteBuff only ever writes 1 or 0.
        _m_bIsAccept = (buff.get() == 0 ? false : true);
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.ACCEPTSURRENDER_OP; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam _team = _mgr.GetTeam(_m_iTeamId);
        if (_team == null) return;
        if (_m_bIsAccept)
        {
            _team.campInfo.acceptSurrender(_team, _timeLineMS);
        }
        else
        {
            _team.campInfo.disacceptSurrender(_team, _timeLineMS);
        }
    }

    public override byte[] toByteBuff()
    {
        // The record is 5 bytes: a 4-byte team id followed by a single flag byte.
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(5);
        buff.putInt(_m_iTeamId);
        buff.put(_m_bIsAccept ? (byte)1 : (byte)0);

        return buff.getBuf();
    }
}
