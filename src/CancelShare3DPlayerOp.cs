/// <summary>
/// 取消共享开炮
/// </summary>
public class CancelShare3DPlayerOp : _AWCGPlayerOperation
{
    private WCGActorLogic _m_sActor;
    private WCGBattleTeam _m_tTeam;
    private WCGActorOperation _m_sOperation;
    /// <summary>
    /// Reads the team from the actor's BelongTeam, so the actor must be non-null here.
    /// </summary>
    public CancelShare3DPlayerOp(WCGActorLogic _actor, WCGActorOperation _operation)
    {
        _m_sActor = _actor;
        _m_tTeam = _actor.BelongTeam;
        _m_sOperation = _operation;
    }

    public override void Do(long _logicTimeMS)
    {
        CancelShare3DPlayerOp.AddCommand(_logicTimeMS, _m_sActor.Sid, _m_sOperation.operationId);
    }
    public override void Send()
    {
        // Send marks the operation pending, sends the shared-cancel request with this op's serial
        // number, then credits the cancel refund to the team at once.
        _m_sActor.OperationInfo.setTempOperation(_m_sOperation);
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_034_CancelShareActorOperation(
            _m_lSerialize, _m_sActor.Sid, _m_sOperation.operationId));
        _m_tTeam.ResourceMgr.AddOperationResources(_m_sOperation.cancel_return_list);
    }
    /// <summary>
    /// Fail and Success both clear the pending mark and remove the refund Send added, so the team's
    /// resources return to their level before Send.
    /// </summary>
    public override void Fail()
    {
        _m_sActor.OperationInfo.setTempOperation(null);
        _m_tTeam.ResourceMgr.RemoveOperationResources(_m_sOperation.cancel_return_list);
    }
    public override void Success()
    {
        _m_sActor.OperationInfo.setTempOperation(null);
        _m_tTeam.ResourceMgr.RemoveOperationResources(_m_sOperation.cancel_return_list);
    }


    #region static function


    /// <summary>
    /// Queues the shared-cancel command for the actor and operation, only when a battle stage
    /// instance exists.
    /// </summary>
    public static void AddCommand(long _timeline, long _actorSid, int _operationId)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new CancelShare3DOperationCommand(_timeline, _actorSid, _operationId));
        }
    }


    #endregion
}
