/*
 * Ends the battle for one camp by telling the battle manager that this camp loses at the command's
 * timeline time. Unlike the other surrender commands, it passes the camp id straight to campLose
 * without looking up a team.
 */
using UnityEngine;

public class SurrenderDoneCommand : _ABasicCommand
{
    private int _m_iCampId;

    public SurrenderDoneCommand(long _startTimeMS, int _campId) : base(_startTimeMS)
    {
        _m_iCampId = _campId;
    }

    public SurrenderDoneCommand(long _startTimeMS, byte[] _buff) : base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_iCampId = buff.getInt();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.SURRENDER_DONE; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        _mgr.campLose(_m_iCampId, _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(5);
        buff.putInt(_m_iCampId);

        return buff.getBuf();
    }
}
