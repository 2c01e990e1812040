/// <summary>
/// Runs a chosen operation on one actor, with a local effect shown right away. Send marks the
/// operation as pending on the actor, deducts its cost from the team and sends the request with
/// this op's serial number. Success and Fail each stop the effect, refund the cost and clear the
/// pending mark. Do stops the effect and queues the matching server command at the given logic
/// time.
/// </summary>
public class Actor3DPlayerOp : _AWCGPlayerOperation
{
    public Actor3DPlayerOp(WCGActorLogic _actor, WCGActorOperation _operation)
    {
        _m_sActor = _actor;
        _m_sTeam = _m_sActor.BelongTeam;
        _m_sOperation = _operation;

        // The effect id is the operation's own unless an actor exists, in which case the actor's
        // skin may swap it; the effect plays only when the actor and the looked-up reference both
        // exist.
        LANRARIASfxRefObj lOpSfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sActor == null ? _m_sOperation.local_op_sfx :
                                                                                   _m_sActor.getReplaceSfxIDForSkin(_m_sOperation.local_op_sfx));
        if (_m_sActor != null && lOpSfxRef != null)
        {
            _m_goLocalSfxGo = _m_sTeam.BattleMgr.SfxMgr.PlaySfx(_m_sActor, lOpSfxRef);
        }
    }

    public override void Do(long _logicTimeMS)
    {
        if (_m_goLocalSfxGo != null)
        {
            _m_goLocalSfxGo.discardNoTiming();
        }
        // Clearing the field makes any later Do, Fail or Success skip the discard.
        _m_goLocalSfxGo = null;

        Actor3DPlayerOp.AddCommand(_logicTimeMS, _m_sActor.Sid, _m_sOperation.operationId);
    }
    public override void Send()
    {
        _m_sActor.OperationInfo.setTempOperation(_m_sOperation);
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_sOperation.cost_condition_list);
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_013_DoActorOperation(
            _m_lSerialize, _m_sActor.Sid, _m_sOperation.operationId));
    }
    public override void Fail()
    {
        if (_m_goLocalSfxGo != null)
        {
            _m_goLocalSfxGo.discardNoTiming();
        }
        _m_goLocalSfxGo = null;
        _m_sTeam.ResourceMgr.AddOperationResources(_m_sOperation.cost_condition_list);
        _m_sActor.OperationInfo.setTempOperation(null);
    }
    public override void Success()
    {
        if (_m_goLocalSfxGo != null)
        {
            _m_goLocalSfxGo.discardNoTiming();
        }
        // Success refunds exactly what Send took, as Fail does, so the deduction made in Send
        // holds only until one of them runs.
        _m_goLocalSfxGo = null;
        _m_sTeam.ResourceMgr.AddOperationResources(_m_sOperation.cost_condition_list);
        _m_sActor.OperationInfo.setTempOperation(null);
    }
    #region static function


    public static void AddCommand(long _timeline, long _actorSid, int _operationId)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new Actor3DOperationCommand(_timeline, _actorSid, _operationId));
        }
    }
    #endregion

    private WCGBattleTeam _m_sTeam;
    private WCGActorLogic _m_sActor;
    private WCGActorOperation _m_sOperation;
    private WCGPlaySfxMgr.WCGPlayerSfxObj _m_goLocalSfxGo;
}
