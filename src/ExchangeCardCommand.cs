/*
 * Asks a team's card manager to swap one selected card for another, with each card identified by
 * id and level. The command travels as a fixed 28-byte record, written by toByteBuff and read back
 * field by field by the buffer constructor. Both must keep the order: group, source id, source
 * level, target id, target level.
 */
using UnityEngine;

public class ExchangeCardCommand : _ABasicCommand
{
    private int _m_iGroupId;
    private long _m_lSrcCardId;
    private int _m_iSrcCardLv;
    private long _m_lDescCardId;
    private int _m_iDescCardLv;

    public ExchangeCardCommand(long _startTimeMS, int _groupId, long _srcCardId, int _srcCardLv, long _descCardId, int _descCardLv) :
        base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_lSrcCardId = _srcCardId;
        _m_iSrcCardLv = _srcCardLv;
        _m_lDescCardId = _descCardId;
        _m_iDescCardLv = _descCardLv;
    }

    public ExchangeCardCommand(long _startTimeMS, byte[] _buff) :
        base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = buf.getInt();
        _m_lSrcCardId = buf.getLong();
        _m_iSrcCardLv = buf.getInt();
        _m_lDescCardId = buf.getLong();
        _m_iDescCardLv = buf.getInt();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.EXCHANGE_CARD; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGBattleTeam _team = _mgr.GetTeam(_m_iGroupId);
        // An unknown group id leaves the command without effect rather than throwing.
        if (_team != null)
        {
            _team.CardMgr.replaceSelectedCard(_m_lSrcCardId, _m_iSrcCardLv, _m_lDescCardId, _m_iDescCardLv);
        }
    }

    public override byte[] toByteBuff()
    {
        // The five fields take 4 + 8 + 4 + 8 + 4 = 28 bytes.
        PelneVia.ALProtocolBuf buff = PelneVia.ALProtocolBuf.allocate(28);
        buff.putInt(_m_iGroupId);
        buff.putLong(_m_lSrcCardId);
        buff.putInt(_m_iSrcCardLv);
        buff.putLong(_m_lDescCardId);
        buff.putInt(_m_iDescCardLv);
        return buff.getBuf();
    }
}
