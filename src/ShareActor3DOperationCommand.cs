/// <summary>
/// Command that lets a team take over an actor held by its camp's share team and start an operation
/// on it. Do requires a living actor and a known operating team. The actor must belong to that
/// team's campInfo.ShareTeam and have no running operation. Once the operation id resolves and the
/// operating team can afford cost_condition_list, the actor is switched to that team, the cost is
/// taken from it and the share operation starts. The 16-byte buffer stores sid, operation id and
/// team group id.
/// </summary>
public class ShareActor3DOperationCommand:_ABasicCommand{
    private long _m_lActorSid;
    private int _m_iOperationId;
    private int _m_iOpTeamGroupId;
    public ShareActor3DOperationCommand(long _startTimeMS, long _actorSid, int _operationId, int _TeamGroupID ):base(_startTimeMS){
        _m_lActorSid = _actorSid;
        _m_iOperationId = _operationId;
        _m_iOpTeamGroupId = _TeamGroupID;
    }

    public ShareActor3DOperationCommand(long _startTimeMS, byte[] _buff):base(_startTimeMS){
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buff);
        _m_lActorSid = buf.getLong();
        _m_iOperationId = buf.getInt();
        _m_iOpTeamGroupId = buf.getInt();
    }

    public override EWCGCommandType CommandType
    {
        get{
            return EWCGCommandType.SHARE_ACTOR_OP;
        }
    }

    public override void Do (WCGBattleMgr _mgr, long _timeLineMS){
        WCGActorLogic actor = _mgr.GetActor(_m_lActorSid);
        if(actor == null || actor.IsDeath())
            return;

        WCGBattleTeam optunity = _mgr.GetTeam(_m_iOpTeamGroupId); //操作指令来源，这个操作后被占领的成员
        if(optunity == null)
            return;

        // Actors not currently held by this team's share team are rejected here.
        if (actor.BelongTeam != optunity.campInfo.ShareTeam)
            return;

        if (actor.OperationInfo.isOpIng)
            return;

        WCGActorOperation op = actor.ActorLevel.GetOperation(_m_iOperationId);
        if(op == null)
        {
            if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
            {
                UnityEngine.Debug.LogError("操作id不存在:" + _m_iOperationId);
            }
            return;
        }
        // Affordability is checked on the operating team, the same team that RemoveResources
        // charges below.
        if (!optunity.ResourceMgr.Enough(op.cost_condition_list))
        {
            if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
            {
                UnityEngine.Debug.LogError("Resource is not enough for 3D operation for actor: " + actor.Sid + " actorId: " + actor.ActorRef.id + " op: " + _m_iOperationId);
            }
            return;
        }
        // The switch comes before the charge and IntoShareOperation, so the actor already belongs
        // to the operating team when the operation starts. CancelShare3DOperationCommand relies on
        // this when it reads BelongTeam to refund and switch back.
        _mgr.switchActorTeam(actor, optunity, 0, _timeLineMS);
        
        
        optunity.ResourceMgr.RemoveResources(op.cost_condition_list, actor.ActorView, _timeLineMS);
        actor.IntoShareOperation(op, _timeLineMS);
    }

    public override byte[] toByteBuff()
    {
        var buff = PelneVia.ALProtocolBuf.allocate(8 + 4 + 4);
        buff.putLong(_m_lActorSid);
        buff.putInt(_m_iOperationId);
        buff.putInt(_m_iOpTeamGroupId);
        return buff.getBuf();
    }

}
