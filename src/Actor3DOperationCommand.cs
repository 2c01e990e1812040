/// <summary>
/// Command that starts a configured operation on one actor. It is built either from a start time,
/// the actor's sid and an operation id, or from a byte buffer. Do looks up the actor through the
/// battle manager and drops the request for a dead actor, an actor already operating, an unknown
/// operation id or an unaffordable cost. Only then does it charge the team and start the operation.
/// </summary>
public class Actor3DOperationCommand:_ABasicCommand{
    private long _m_lActorSid;
    private int _m_iOperationId;
    public Actor3DOperationCommand(long _startTimeMS, long _actorSid, int _operationId):base(_startTimeMS){
        _m_lActorSid = _actorSid;
        _m_iOperationId = _operationId;
    }

    public Actor3DOperationCommand(long _startTimeMS, byte[] _buff):base(_startTimeMS){
        // Reads must follow toByteBuff's order: an 8-byte sid, then a 4-byte operation id, 12
        // bytes in all.
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buff);
        _m_lActorSid = buf.getLong();
        _m_iOperationId = buf.getInt();
    }

    public override EWCGCommandType CommandType
    {
        get{
            return EWCGCommandType.ACTOR_OP;
        }
    }

    public override void Do (WCGBattleMgr _mgr, long _timeLineMS){
        WCGActorLogic actor = _mgr.GetActor(_m_lActorSid);
        if(actor == null || actor.IsDeath())
            return;

        // An actor runs one operation at a time, so a request made while isOpIng is set is dropped
        // here, not queued.
        if(actor.OperationInfo.isOpIng)
            return;
        
        WCGActorOperation op = actor.ActorLevel.GetOperation(_m_iOperationId);
        if(op == null){
            if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
            {
                UnityEngine.Debug.LogError("操作id不存在:" + _m_iOperationId + " actorid: " + actor.ActorRef.id);
            }
            return;
        }
        if (!actor.BelongTeam.ResourceMgr.Enough(op.cost_condition_list))
        {
            if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
            {
                UnityEngine.Debug.LogError("Resource is not enough for 3D operation for actor: " + actor.Sid + " actorId: " + actor.ActorRef.id + " op: " +_m_iOperationId);
            }
            return;
        }
        
        // The same cost_condition_list that Enough checked is removed, and this happens before
        // IntoOperation.
        actor.BelongTeam.ResourceMgr.RemoveResources(op.cost_condition_list, actor.ActorView, _timeLineMS);
        actor.IntoOperation(op, _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        var buff = PelneVia.ALProtocolBuf.allocate(8 + 4);
        buff.putLong(_m_lActorSid);
        buff.putInt(_m_iOperationId);
        return buff.getBuf();
    }

}
