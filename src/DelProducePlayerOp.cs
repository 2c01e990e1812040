/// <summary>
/// 玩家减生产队列的操作
/// </summary>
public class DelProducePlayerOp : _AWCGPlayerOperation
{
    private WCGActorRefObj _m_sActor;
    private WCGBattleTeam _m_sTeam;
    private int _m_num;

    public DelProducePlayerOp(WCGActorRefObj _actor, WCGActorLevel _actorLevel, WCGBattleTeam _team, int _num)
    {
        _m_sActor = _actor;
        _m_sTeam = _team;
        _m_num = _num;
    }

    public override void Do(long _logicTimeMS)
    {
        DelProducePlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_sActor.id, _m_num);
    }

    /// <summary>
    /// Sends the reduce message tagged with this operation's serial, then lowers the pending
    /// production count by _m_num; no resources are touched.
    /// </summary>
    public override void Send()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_016_ReduceProduceActor(_m_lSerialize, _m_sActor.id, _m_num));
        _m_sTeam.CardMgr.RemoveOperationProduce(_m_sActor.id, _m_num);
    }

    public override void Fail()
    {
        // Adds _m_num back, reversing the removal made in Send; Success below does the same.
        _m_sTeam.CardMgr.AddOperationProduce(_m_sActor.id, _m_num);
    }

    public override void Success()
    {
        _m_sTeam.CardMgr.AddOperationProduce(_m_sActor.id, _m_num);
    }

    /// <summary>
    /// Queues a DelProduceCommand at the given logic time for the group, or does nothing when no
    /// stage battle exists.
    /// </summary>
    public static void AddCommand(int _groupId, long _timeline, long _actorId, int _num)
    {
        if (_AWCGGStageBattle.instance != null)
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new DelProduceCommand(_timeline, _groupId, _actorId, _num));
    }
}
