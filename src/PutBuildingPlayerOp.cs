/// <summary>
/// Places a building directly: Send shows a half-transparent cached view at the target, reserves
/// the level's produce_cost and sends the put-building message. Fail and Success both refund the
/// cost and return the view to the cache, so they rely on Send having set _m_aView. Do queues a
/// PutBuildingCommand at the given logic time. Both the message and the command identify the
/// building by _m_sBuildingLevel.id, not by the building ref's id.
/// </summary>
public class PutBuildingPlayerOp : _AWCGPlayerOperation
{
    private WCGActorRefObj _m_sBuildingRef;
    private int _m_iLevel;
    private WCGActorLevel _m_sBuildingLevel;
    private DLMapPos _m_vPos;
    private WCGBattleTeam _m_sTeam;
	private WCGActorView _m_aView;

    public PutBuildingPlayerOp(WCGActorRefObj _buildingRef, int _level, WCGActorLevel _buildingLevel, DLMapPos _pos, WCGBattleTeam _team)
    {
        _m_sBuildingRef = _buildingRef;
        _m_iLevel = _level;
        _m_sBuildingLevel = _buildingLevel;
        _m_vPos = _pos;
        _m_sTeam = _team;
    }

    public override void Do(long _logicTimeMS)
    {
        // Passes the level's id as the building id, matching what Send puts in the message.
        PutBuildingPlayerOp.AddCommand(_m_sTeam.GroupObj.id, _logicTimeMS, _m_sBuildingLevel.id, _m_vPos.x, _m_vPos.z);
    }

    public override void Send()
    {
		_m_aView = _m_sTeam.BattleMgr.actorCacheMgr.popItem (_m_sBuildingRef, _m_iLevel, _m_sBuildingLevel, (_m_sTeam.Player == null) ? null : _m_sBuildingRef.getSkinPropertyInfo (_m_sTeam.Player.getActorSkinID (_m_sBuildingRef.id)));
		_m_aView.Init (_m_sBuildingRef, _m_sBuildingLevel);
		_m_aView.setPosition (_m_vPos);
		_m_aView.setAlpha (0.5f);
        // The cost is taken from operation resources only after the preview is shown, and is given
        // back in Fail or Success.
        _m_sTeam.ResourceMgr.RemoveOperationResources(_m_sBuildingLevel.produce_cost);
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_018_PutBuilding(_m_lSerialize, _m_sBuildingLevel.id, _m_vPos.x, _m_vPos.z));
    }

    public override void Fail()
    {
        _m_sTeam.ResourceMgr.AddOperationResources(_m_sBuildingLevel.produce_cost);
		_m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem (_m_aView);
    }

    public override void Success()
    {
        _m_sTeam.ResourceMgr.AddOperationResources(_m_sBuildingLevel.produce_cost);
		_m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem (_m_aView);
    }

    /// <summary>
    /// Does nothing when no stage battle exists; _y receives the z coordinate.
    /// </summary>
    public static void AddCommand(int _groupId, long _timeline, long _buildingActorId, int _x, int _y)
    {
        if (_AWCGGStageBattle.instance != null)
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new PutBuildingCommand(_timeline, _groupId, new DLMapPos(_x, _y), _buildingActorId));
    }
}
