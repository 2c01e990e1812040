/// <summary>
/// 取消开炮
/// </summary>
public class Cancel3DPlayerOp : _AWCGPlayerOperation
{
    private WCGActorLogic _m_sActor;
    private WCGBattleTeam _m_tTeam;
    private WCGActorOperation _m_sOperation;
    /// <summary>
    /// Takes the team from the actor's BelongTeam, so the actor must be non-null here.
    /// </summary>
    public Cancel3DPlayerOp(WCGActorLogic _actor, WCGActorOperation _operation)
    {
        _m_sActor = _actor;
        _m_tTeam = _actor.BelongTeam;
        _m_sOperation = _operation;
    }

    public override void Do(long _logicTimeMS)
    {
        Cancel3DPlayerOp.AddCommand(_logicTimeMS, _m_sActor.Sid, _m_sOperation.operationId);
    }
    public override void Send()
    {
        // Marks the operation as pending on the actor; after the request goes out, the operation's
        // cancel refund is credited to the team at once.
        _m_sActor.OperationInfo.setTempOperation(_m_sOperation);
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_014_CancelActorOperation(
                    _m_lSerialize, _m_sActor.Sid, _m_sOperation.operationId));
        // The refund is skipped when the actor had no team; Fail and Success test the same field,
        // so the credit and its removal stay paired.
        if (_m_tTeam != null)
        {
            _m_tTeam.ResourceMgr.AddOperationResources(_m_sOperation.cancel_return_list);
        }
    }
    public override void Fail()
    {
        _m_sActor.OperationInfo.setTempOperation(null);
        if (_m_tTeam != null)
        {
            _m_tTeam.ResourceMgr.RemoveOperationResources(_m_sOperation.cancel_return_list);
        }
    }
    public override void Success()
    {
        // Success takes the early refund back just as Fail does and clears the pending mark, so
        // the credit from Send is only provisional.
        _m_sActor.OperationInfo.setTempOperation(null);
        if (_m_tTeam != null)
        {
            _m_tTeam.ResourceMgr.RemoveOperationResources(_m_sOperation.cancel_return_list);
        }
    }
    #region static function


    /// <summary>
    /// Queues a cancel command with the actor's Sid and operation id; nothing is queued while no
    /// battle stage instance exists.
    /// </summary>
    public static void AddCommand(long _timeline, long _actorSid, int _operationId)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new Cancel3DOperationCommand(_timeline, _actorSid, _operationId));
        }
    }
    #endregion
}
