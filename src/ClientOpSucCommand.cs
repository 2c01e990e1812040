/*
 * A battle command that carries a group id and a client operation serial number, and when run
 * reports that serial as succeeded to the player operation manager. It can be built from values or
 * read back from the bytes that toByteBuff writes.
 */
using PelneVia;

public class ClientOpSucCommand : _ABasicCommand
{
    int _m_iGroupId;
    long _m_lClientOpSerialize;
    public ClientOpSucCommand(long _startTimeMS, int _groupId, long _clientOpSerialize)
        : base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_lClientOpSerialize = _clientOpSerialize;
    }

    public ClientOpSucCommand(long _startTimeMS, byte[] _buff)
    : base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = buf.getInt();
        _m_lClientOpSerialize = buf.getLong();
    }

    public override EWCGCommandType CommandType
    {
        get { return EWCGCommandType.CLIENT_OP; }
    }

    /// <summary>
    /// Only the serial is used here. The group id is read and written solely as part of the byte
    /// format.
    /// </summary>
    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        WCGSingleton<WCGPlayerOperationMgr>.instance.Success(_m_lClientOpSerialize);
    }

    public override byte[] toByteBuff()
    {
        // The layout is the 4-byte group id followed by the 8-byte serial, the same order the
        // byte-array constructor reads them.
        ALProtocolBuf buf = ALProtocolBuf.allocate(8 + 4);
        buf.putInt(_m_iGroupId);
        buf.putLong(_m_lClientOpSerialize);
        return buf.getBuf();
    }
}
