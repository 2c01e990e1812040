/// <summary>
/// MAIN-stage MAIN node that opens the team editor for a custom battle lineup. It is enabled only
/// while the player's server state is CONFIRMING. It hides the quick chat window on entry and shows
/// it again on quit when that scene is entered. The first callback returns to the custom battle
/// ready view and sends sendChangeLineUp(false). The team-info callback closes the node and sends
/// the lineup.
/// </summary>
public class WCGGUISceneQueueTeamNodeByCustomBattleTeamGridItem : WCGUIQueueBaseNode
{
    private long _m_lTeamConfigID;

    public WCGGUISceneQueueTeamNodeByCustomBattleTeamGridItem(long _teamConfigID) : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.MAIN)
    {
        _m_lTeamConfigID = _teamConfigID;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	/// <summary>
	/// Read on every access from the player's current state machine state. It turns false as soon
	/// as the server state leaves CONFIRMING.
	/// </summary>
	override public bool isEnable               { get { return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState == EWCGUserState.CONFIRMING; } }

    override public void EnterNode()
    {
        // Hides the quick chat window rather than quitting its scene; QuitNode shows it again with
        // chgWndShow(true).
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.chgWndShow(false);

        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(_m_lTeamConfigID, () => 
        {
            // Quits the lineup info addition scene only if it is entered, before switching the
            // main scene view.
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.isEntered)
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.quitScene();  

            _ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterScene(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_READY);
            // Sends false to the custom battle protocol manager after the ready view is entered.
            WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendChangeLineUp(false);
        }
        , (LANRARIABattleTeamInfo _lineupInfo) => 
        {
            // Here the node is force-closed before the lineup message is sent, the reverse of the
            // team editor node's order.
            WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
            WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendLineupInfoMsg(_lineupInfo);
        });
    }

    override public void QuitNode()
    {
        // Shows the quick chat window again before the editor's back action and quit run.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.chgWndShow(true);

        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.executeBackAction();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.quitScene();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
