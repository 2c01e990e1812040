/// <summary>
/// 玩家加生产队列的操作
/// </summary>
public class AddProducePlayerOp : _AWCGPlayerOperation
{
    /// <summary>
    /// The unit whose production is being queued; its id goes into both the server message and the
    /// local command.
    /// </summary>
    private WCGActorRefObj _m_sActor;
    private WCGActorLevel _m_sActorLevel;
    private WCGBattleTeam _m_sTeam;
    private int _m_num;

    public AddProducePlayerOp(WCGActorRefObj _actor,WCGActorLevel _actorLevel, WCGBattleTeam _team,int _num)
    {
        _m_sActor = _actor;
        _m_sActorLevel = _actorLevel;
        _m_sTeam = _team;
        _m_num = _num;
    }

    public override void Do(long _logicTimeMS)
    {
        AddProducePlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_sActor.id,_m_num);
    }

    public override void Send()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_015_AddProduceActor(_m_lSerialize, _m_sActor.id, _m_num));
        // Reserves the level's produce_cost for _m_num units and records _m_num pending production
        // on the card manager, so local state reflects the request before any reply arrives.
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_sActorLevel.produce_cost,_m_num);
        _m_sTeam.CardMgr.AddOperationProduce(_m_sActor.id, _m_num);
    }

    public override void Fail()
    {
        // Fail and Success both give back exactly what Send reserved, using the same cost, actor
        // id and count.
        _m_sTeam.ResourceMgr.AddOperationResources(_m_sActorLevel.produce_cost, _m_num);
        _m_sTeam.CardMgr.RemoveOperationProduce(_m_sActor.id, _m_num);
    }

    public override void Success()
    {
        _m_sTeam.ResourceMgr.AddOperationResources(_m_sActorLevel.produce_cost, _m_num);
        _m_sTeam.CardMgr.RemoveOperationProduce(_m_sActor.id, _m_num);
    }

    /// <summary>
    /// Static, so callers need no operation instance; does nothing when no stage battle exists.
    /// </summary>
    public static void AddCommand(int _groupId, long _timeline, long _actorId,int _num)
    {
        if (_AWCGGStageBattle.instance != null)
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new AddProduceCommand(_timeline, _groupId, _actorId,_num));
    }
}
