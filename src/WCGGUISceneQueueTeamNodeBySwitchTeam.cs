/// <summary>
/// Team editor node for switching a team, enabled only while the player's server state is
/// CONFIRMING. It opens the editor for the stored team config with the stored race id. It passes no
/// first callback, and its team-info callback only force-closes the node. Quitting quits the editor
/// scene without running its back action.
/// </summary>
public class WCGGUISceneQueueTeamNodeBySwitchTeam : WCGUIQueueBaseNode
{
    private long    _m_lTeamConfigID;
    private long    _m_lRaceId;

    public WCGGUISceneQueueTeamNodeBySwitchTeam(long _teamConfigID, long _raceId) : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.MAIN)
    {
        _m_lTeamConfigID = _teamConfigID;
        _m_lRaceId = _raceId;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	/// <summary>
	/// Evaluated each time it is read, so the node becomes disabled once the server state changes
	/// from CONFIRMING.
	/// </summary>
	override public bool isEnable               { get { return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState == EWCGUserState.CONFIRMING; } }

    override public void EnterNode()
    {
        // Passes null for the first callback and appends _m_lRaceId after false, 0 and false. The
        // lineup argument is ignored.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(_m_lTeamConfigID, null, (LANRARIABattleTeamInfo _lineupInfo) =>
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);

        }, false, 0, false, _m_lRaceId);
    }

    override public void QuitNode()
    {
        // Skips executeBackAction, unlike the other team editor nodes, and goes straight to
        // quitScene.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.quitScene();
    }

    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
