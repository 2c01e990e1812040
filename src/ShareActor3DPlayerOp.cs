/// <summary>
/// 队伍共享开炮
/// </summary>
public class ShareActor3DPlayerOp : _AWCGPlayerOperation
{
    /// <summary>
    /// Unlike the per-actor operation, the team comes in as an argument; it is the team that pays
    /// and whose group id goes into the command.
    /// </summary>
    public ShareActor3DPlayerOp(WCGActorLogic _actor, WCGActorOperation _operation, WCGBattleTeam _team)
    {
        _m_sActor = _actor;
        _m_sTeam = _team;
        _m_sOperation = _operation;

        // The effect id comes from the operation, swapped through the actor's skin when an actor
        // is given; the effect plays only for a non-null actor with a non-zero effect id.
        LANRARIASfxRefObj lOpSfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sActor == null ? _m_sOperation.local_op_sfx :
                                                                   _m_sActor.getReplaceSfxIDForSkin(_m_sOperation.local_op_sfx));
        if (_m_sActor != null && _m_sOperation.local_op_sfx != 0L) // 0是空的，没必要还使用假名
        {
            _m_goLocalSfxGo = _m_sTeam.BattleMgr.SfxMgr.PlaySfx(_m_sActor, lOpSfxRef);
        }
    }

    public override void Do(long _logicTimeMS)
    {
        // Do, Fail and Success each discard the local effect and null the field, so whichever runs
        // first stops it and later calls skip the discard.
        if (_m_goLocalSfxGo != null)
        {
            _m_goLocalSfxGo.discardNoTiming();
        }
        _m_goLocalSfxGo = null;

        ShareActor3DPlayerOp.AddCommand(_logicTimeMS, _m_sActor.Sid, _m_sOperation.operationId, _m_sTeam.GroupObj.id);
    }
    public override void Send()
    {
        // Marks the operation pending on the actor and deducts its cost from the team before
        // sending the shared request with this op's serial number.
        _m_sActor.OperationInfo.setTempOperation(_m_sOperation);
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_sOperation.cost_condition_list);
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_033_DoShareActorOperation(
            _m_lSerialize, _m_sActor.Sid, _m_sOperation.operationId));
    }
    /// <summary>
    /// Fail and Success both refund the cost and clear the pending mark, leaving team resources as
    /// they were before Send.
    /// </summary>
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
        _m_goLocalSfxGo = null;
        _m_sTeam.ResourceMgr.AddOperationResources(_m_sOperation.cost_condition_list);
        _m_sActor.OperationInfo.setTempOperation(null);
    }
    #region static function


    /// <summary>
    /// Queues the shared command with the team's group id, only when a battle stage instance
    /// exists.
    /// </summary>
    public static void AddCommand(long _timeline, long _actorSid, int _operationId, int _TeamGroupID)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new ShareActor3DOperationCommand(_timeline, _actorSid, _operationId, _TeamGroupID));
        }
    }
    #endregion

    private WCGBattleTeam _m_sTeam;
    private WCGActorLogic _m_sActor;
    private WCGActorOperation _m_sOperation;
    private WCGPlaySfxMgr.WCGPlayerSfxObj _m_goLocalSfxGo;
}
