/// <summary>
/// 玩家放置卡牌的操作
/// </summary>
public class PutActorPlayerOp : _AWCGPlayerOperation
{
    /// <summary>
    /// Card being placed; _m_iCount copies of it are taken from the hand while the request is
    /// pending.
    /// </summary>
    private WCGActorRefObj _m_sActor;
    private int _m_iLevel;
    private WCGActorLevel _m_sActorLevel;
    private int _m_iCount;
    private DLMapPos _m_vPos;
    private WCGBattleTeam _m_sTeam;
	private WCGActorView _m_aView;

    public PutActorPlayerOp(WCGActorRefObj _actor, int _level, int _count, DLMapPos _pos, WCGBattleTeam _team)
    {
        _m_sActor = _actor;
        _m_iLevel = _level;
        // The level info is looked up from the actor ref here instead of being passed in, so
        // _level must be valid for that actor.
        _m_sActorLevel = _m_sActor.GetLevelInfo(_level);
        _m_iCount = _count;
        _m_vPos = _pos;
        _m_sTeam = _team;
    }

    public override void Do(long _logicTimeMS)
    {
        PutActorPlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_sActor.id, _m_iCount, _m_vPos.x, _m_vPos.z);
    }

    public override void Send()
    {
		// Shows a half-transparent preview at the target position, using the player's skin when
		// the team has a player.
		_m_aView = _m_sTeam.BattleMgr.actorCacheMgr.popItem (_m_sActor, _m_iLevel, _m_sActorLevel, (_m_sTeam.Player == null) ? null : _m_sActor.getSkinPropertyInfo (_m_sTeam.Player.getActorSkinID (_m_sActor.id)));
		_m_aView.Init (_m_sActor, _m_sActorLevel);
		_m_aView.setPosition (_m_vPos);
		_m_aView.setAlpha (0.5f);
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_PutActor(_m_lSerialize, _m_sActor.id, _m_iCount, _m_vPos.x, _m_vPos.z));
        // Reserves _m_iCount cards from what the team holds until Fail or Success gives them back.
        _m_sTeam.CardMgr.RemoveOperationHave(_m_sActor.id, _m_iCount);
    }

    public override void Fail()
    {
		// Fail and Success both return the preview to the cache and restore the reserved card
		// count.
		_m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem (_m_aView);
        _m_sTeam.CardMgr.AddOperationHave(_m_sActor.id, _m_iCount);
    }

    public override void Success()
    {
		_m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem (_m_aView);
        _m_sTeam.CardMgr.AddOperationHave(_m_sActor.id, _m_iCount);
    }

    /// <summary>
    /// Builds the PutActorCommand with DLMapPos(_x, _y), where _y carries the z coordinate from Do.
    /// </summary>
    public static void AddCommand(int _groupId, long _timeline, long _actorId, int _count, int _x, int _y)
    {
        if (_AWCGGStageBattle.instance != null)
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new PutActorCommand(_timeline, _groupId, new DLMapPos(_x, _y), _actorId, _count));
    }
}
