/// <summary>
/// Base for a player battle action. It holds a serial taken from the battle manager at
/// construction, Do queues the action's local command at a logic time, Send applies local
/// reservations and sends the message, and Success or Fail release those reservations. A stage
/// battle instance must exist when an operation is constructed.
/// </summary>
public abstract class _AWCGPlayerOperation
{
    protected long _m_lSerialize;

    abstract public void Do(long _logicTimeMS);
    abstract public void Send();
    abstract public void Success();
    abstract public void Fail();

    protected _AWCGPlayerOperation()
    {
        // The serial is the key WCGPlayerOperationMgr uses to match replies, and it is included in
        // every message sent.
        _m_lSerialize = _AWCGGStageBattle.instance.BattleMgr.GetOperationSerialize();
    }

    public long Serialize
    {
        get
        {
            return _m_lSerialize;
        }
    }
}
