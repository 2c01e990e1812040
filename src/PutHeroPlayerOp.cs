/// <summary>
/// 玉剑升天（英雄上阵）
/// </summary>
public class PutHeroPlayerOp : _AWCGPlayerOperation
{
    /// <summary>
    /// Holds the hero reference, its level data, the target map cell and the team that places it.
    /// </summary>
    public PutHeroPlayerOp(WCGActorRefObj _actor, int _level, WCGActorLevel _actorLevel, DLMapPos _pos, WCGBattleTeam _team)
    {
        _m_sActor = _actor;
        _m_iLevel = _level;
        _m_sActorLevel = _actorLevel;
        _m_vPos = _pos;
        _m_sTeam = _team;
    }


    public override void Do(long _logicTimeMS)
    {
        PutHeroPlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_sActor.id, _m_vPos.x, _m_vPos.z);
    }
    public override void Send()
    {
        // Send takes a view from the actor cache, with skin data only when the team has a player,
        // and shows it half-transparent at the target as a placeholder before sending the request.
        _m_aView = _m_sTeam.BattleMgr.actorCacheMgr.popItem(_m_sActor, _m_iLevel, _m_sActorLevel,
                                                            _m_sTeam.Player == null ? null : _m_sActor.getSkinPropertyInfo(_m_sTeam.Player.getActorSkinID(_m_sActor.id)));
        _m_aView.Init(_m_sActor, _m_sActorLevel);
        _m_aView.setPosition(_m_vPos);
        _m_aView.setAlpha(0.5f);

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_012_PutHero(
            _m_lSerialize, _m_sActor.id, _m_vPos.x, _m_vPos.z));
    }
    public override void Fail()
    {
        // Fail and Success both return the placeholder view to the cache, so each Send needs one
        // of them to give the view back.
        _m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem(_m_aView);
    }
    public override void Success()
    {
        _m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem(_m_aView);
    }


    #region static function

    /// <summary>
    /// The parameter named _y carries the z coordinate, since Do passes _m_vPos.z, and it becomes
    /// the second field of the new DLMapPos.
    /// </summary>
    public static void AddCommand(int _groupId, long _timeline, long _actorId, int _x, int _y)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new PutHeroCommand(_timeline, _groupId, new DLMapPos(_x, _y), _actorId));
        }
    }
    #endregion
    private WCGActorRefObj _m_sActor;
    private int _m_iLevel;
    private WCGActorLevel _m_sActorLevel;
    private DLMapPos _m_vPos;
    private WCGBattleTeam _m_sTeam;
    private WCGActorView _m_aView;
}
