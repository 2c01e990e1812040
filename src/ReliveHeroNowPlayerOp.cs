/// <summary>
/// 英雄立刻复活
/// </summary>
public class ReliveHeroNowPlayerOp : _AWCGPlayerOperation
{

    /// <summary>
    /// Holds the hero entry and the team that pays for the instant revive.
    /// </summary>
    public ReliveHeroNowPlayerOp(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, WCGBattleTeam _team)
    {
        _m_hiHeroInfo = _heroInfo;
        _m_sTeam = _team;
    }


    public override void Do(long _logicTimeMS)
    {
        ReliveHeroNowPlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_hiHeroInfo.actorRef.id);
    }
    public override void Send()
    {
        // Marks this op as the hero's pending operation, sends the request, and deducts the
        // revive-now cost from the team at once.
        _m_hiHeroInfo.setTempOperation(this);
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_021_ReliveHeroNow(
           _m_lSerialize, _m_hiHeroInfo.actorRef.id));
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_hiHeroInfo.ReliveNowCost);
    }
    public override void Fail()
    {
        // Either answer clears the pending mark and adds the cost back, so the Send deduction is
        // only a hold; e.g. a cost of 50 shows -50 after Send and 0 net after Success.
        _m_hiHeroInfo.setTempOperation(null);
        _m_sTeam.ResourceMgr.AddOperationResources(_m_hiHeroInfo.ReliveNowCost);
    }
    public override void Success()
    {
        _m_hiHeroInfo.setTempOperation(null);
        _m_sTeam.ResourceMgr.AddOperationResources(_m_hiHeroInfo.ReliveNowCost);
    }


    #region static function

    public static void AddCommand(int _groupId, long _timeline, long _heroId)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new ReliveHeroNowCommand(_timeline, _groupId, _heroId));
        }
    }
    #endregion
    private WCGActorHeroMgr.WCGActorHeroInfo _m_hiHeroInfo;
    private WCGBattleTeam _m_sTeam;
}
