/*
 * Fires one AI timer on one actor when the command's time is reached. The value constructor takes
 * the actor sid and timer id before the start time, unlike the buffer constructor. The wire form
 * is two longs, 16 bytes, with the sid first.
 */
using UnityEngine;

public class TimerAICommand : _ABasicCommand
{
    private long _m_lActorSid;                      // sid
    private long _m_lTimerId;                       // timerId

    public TimerAICommand(long _actorSid, long _timerId, long _startTimeMS)
        : base(_startTimeMS)
    {
        _m_lActorSid = _actorSid;
        _m_lTimerId = _timerId;
    }

    public TimerAICommand(long _startTimeMS, byte[] _buff)
        : base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buff = new PelneVia.ALProtocolBuf(_buff);
        _m_lActorSid = buff.getLong();
        _m_lTimerId = buff.getLong();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.TIMER_AI; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGActorLogic _actor = _mgr.GetActor(_m_lActorSid);
        // A dead actor's timers are dropped, so its AI takes no timed action after death.
        if (_actor.IsDeath())
            return;

        _actor.AI.triggerTimer(_m_lTimerId, _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(16);
        buff.putLong(_m_lActorSid);
        buff.putLong(_m_lTimerId);

        return buff.getBuf();
    }
}
