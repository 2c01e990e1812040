/// <summary>
/// 取消解锁英雄
/// </summary>
public class CancelUnlockHeroPlayerOp : _AWCGPlayerOperation
{

    /// <summary>
    /// Keeps the hero entry and the team whose resources are adjusted.
    /// </summary>
    public CancelUnlockHeroPlayerOp(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, WCGBattleTeam _team)
    {
        _m_hiHeroInfo = _heroInfo;
        _m_sTeam = _team;
    }


    public override void Do(long _logicTimeMS)
    {
        // Do passes the group id first to match AddCommand, whose order differs from the command
        // constructor's, which takes the timeline first.
        CancelUnlockHeroPlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_hiHeroInfo.actorRef.id);
    }
    public override void Send()
    {
        // The pending mark here is this op itself, not an actor operation, and the hero's unlock
        // cost is credited back to the team straight away.
        _m_hiHeroInfo.setTempOperation(this);
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_022_CancelUnlockHero(
           _m_lSerialize, _m_hiHeroInfo.actorRef.id));
        _m_sTeam.ResourceMgr.AddOperationResources(_m_hiHeroInfo.actorLevel.hero_unlock_cost);
    }
    public override void Fail()
    {
        // Both answers clear the pending mark and take back the credited unlock cost; e.g. an
        // unlock cost of 100 gives +100 on Send and -100 here, netting 0.
        _m_hiHeroInfo.setTempOperation(null);
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_hiHeroInfo.actorLevel.hero_unlock_cost);
    }
    public override void Success()
    {
        _m_hiHeroInfo.setTempOperation(null);
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_hiHeroInfo.actorLevel.hero_unlock_cost);
    }


    #region static function

    public static void AddCommand(int _groupId, long _timeline, long _heroId)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new CancelUnlockHeroCommand(_timeline, _groupId, _heroId));
        }
    }
    #endregion
    private WCGActorHeroMgr.WCGActorHeroInfo _m_hiHeroInfo;
    private WCGBattleTeam _m_sTeam;
}
