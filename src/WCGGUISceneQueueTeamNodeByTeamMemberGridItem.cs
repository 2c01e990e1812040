/// <summary>
/// Team editor node used while a match is confirming, enabled only in the CONFIRMING server state.
/// On entry it hides quick chat, tells the server editing has started, and opens the editor with
/// the match manager's left time and an equatable-match flag. It then opens the lineup info scene
/// for match ready. Each callback tells the server editing has ended. The first also re-adds the
/// match-confirmed node if its scene is not entered. The team-info callback sends the changed
/// lineup and closes this node.
/// </summary>
public class WCGGUISceneQueueTeamNodeByTeamMemberGridItem : WCGUIQueueBaseNode
{
    private long _m_lTeamConfigID;

    public WCGGUISceneQueueTeamNodeByTeamMemberGridItem(long _teamConfigID) : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.MAIN)
    {
        _m_lTeamConfigID = _teamConfigID;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	override public bool isEnable               { get { return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState == EWCGUserState.CONFIRMING; } }

    override public void EnterNode()
    {
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.chgWndShow(false);

        // The edit-state flag is set true before the editor opens; each callback below sends
        // false, so the server sees the editing end whichever way the editor is left.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_050_NotifyEditStateChangedOnConfirming(true));
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(_m_lTeamConfigID, () => 
        {
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.isEntered)
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.quitScene();

            // Adds a new match-confirmed node only when that scene is not entered, so no second
            // node is queued while it is open.
            if (!_ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>.instance.isEntered)
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueMatchConfirmedNode());
            
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_050_NotifyEditStateChangedOnConfirming(false));
        }, 
        (LANRARIABattleTeamInfo _lineupInfo) => 
        {
            // Sends the edit-state false message before the change-lineup request, then
            // force-closes the node last.
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_050_NotifyEditStateChangedOnConfirming(false));
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_021_ReqChangeLineupOnConfirming(_lineupInfo.toData()));

            WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
        },
        false, WCGSingleton<WCGMatchMgr>.instance.LeftTime, _ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>.instance.ComfirmingStateType == EWCGComfirmingStateType.EQUATABLE_MATCH);

        // Runs after EnterScene returns, so the lineup info scene is opened for match ready
        // alongside the editor; the first callback quits it again.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.EnterSceneForMatchReady();
    }

    override public void QuitNode()
    {
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.chgWndShow(true);

        // executeBackAction runs before quitScene, after quick chat is shown again.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.executeBackAction();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.quitScene();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
