/// <summary>
/// Tracks player operations that are waiting for a reply, keyed by serial. AddOperation registers
/// an operation and passes it to the stage battle. A reply for that serial removes the entry and
/// runs Fail right away, or runs Success through WCGCommonActionMonoTask.dealAction. FailAll fails
/// every pending operation, while Clear drops them without calling any callbacks.
/// </summary>
public class WCGPlayerOperationMgr : WCGSingleton<WCGPlayerOperationMgr>
{
    private System.Collections.Generic.Dictionary<long, _AWCGPlayerOperation> _m_lOperationMap = new System.Collections.Generic.Dictionary<long, _AWCGPlayerOperation>();

    public void AddOperation(_AWCGPlayerOperation _operation)
    {
        // Operations are ignored entirely before the battle starts, so they are neither stored nor
        // run.
        if (!_AWCGGStageBattle.instance.BattleMgr.isBattleStart)
            return;
        // A null operation, or a serial that is already pending, is dropped, and the first one
        // registered is kept.
        if (_operation == null || _m_lOperationMap.ContainsKey(_operation.Serialize))
            return;
        _m_lOperationMap[_operation.Serialize] = _operation;
        _AWCGGStageBattle.instance.DoPlayerOperation(_operation);

    }

    public void Fail(long _operationSid)
    {
        _AWCGPlayerOperation operation = null;
        // Unknown serials are ignored, so a second reply for the same serial does nothing.
        if (!_m_lOperationMap.TryGetValue(_operationSid, out operation))
        {
            return;
        }
        // The entry is removed before the callback, so a callback that re-enters Fail with this
        // serial finds nothing.
        _m_lOperationMap.Remove(_operationSid);
        operation.Fail();
    }

    public void Success(long _operationSid)
    {
        _AWCGPlayerOperation operation = null;
        if (!_m_lOperationMap.TryGetValue(_operationSid, out operation))
        {
            return;
        }
        if (operation == null)
            return;
        _m_lOperationMap.Remove(_operationSid);
        // Success runs through WCGCommonActionMonoTask.dealAction, while Fail is called directly.
        WCGCommonActionMonoTask.dealAction(operation.Success);
    }

    public void FailAll()
    {
        foreach (var _op in _m_lOperationMap.Values)
        {
            _op.Fail();
        }
        _m_lOperationMap.Clear();
    }

	/// <summary>
	/// Unlike FailAll, this runs no Fail callbacks, so any reserved resources, cards or preview
	/// views are not given back.
	/// </summary>
	public void Clear()
	{
		_m_lOperationMap.Clear ();
	}
}
