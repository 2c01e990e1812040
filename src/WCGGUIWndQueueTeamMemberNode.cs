/// <summary>
/// Prepare-stage main node that enters the main stage and, from a delegate registered afterwards,
/// opens the TEAM_MEMBER view. It is enabled only while the player's client state is IDLE and the
/// team state is MATCHING_TEAM. It cannot roll back, is not auto-removed and asks for the last node
/// to be entered. Its onCannotEscBack override sends a leave-team message.
/// </summary>
public class WCGGUIWndQueueTeamMemberNode : WCGUIQueueBaseNode
{
    public WCGGUIWndQueueTeamMemberNode()
        : base(EWCGUIQueueStageType.PREPARE, EWCGUIQueueNodeType.MAIN)
    {

    }

    //---------------------------------------
    public override bool IsCanRollBackQuit
    {
        get
        {
            return false;
        }
    }

    public override bool NeedAutoRemove
    {
        get
        {
            return false;
        }
    }

    public override bool NeedEnterLastNode
    {
        get
        {
            return true;
        }
    }

    public override bool isEnable
    {
        get
        {
            // Both conditions must hold. For example, an IDLE player whose team state is anything
            // other than MATCHING_TEAM leaves the node disabled.
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state == EWCGUserClientState.IDLE && WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerTeamStateMachine.curState.state == EWCGUserTeamState.MATCHING_TEAM;
        }
    }

    public override void EnterNode()
    {
        WCGGStageMain.instance.enterStage();
        WCGGStageMain.instance.regInitDelegate(() =>
        {

            WCGGUISceneMain.instance.enterView(EWCGUIViewType.TEAM_MEMBER);
        });
    }

    public override void QuitNode()
    {

    }

    public override void onRollBackQuit()
    {
    }

    public override void onCloseQuit()
    {
    }

    public override WCGUIQueueBaseNode makeParentNode()
    {
        return WCGGUIWndQueueMainNode.instance;
    }

    /// <summary>
    /// Overrides the base hook onCannotEscBack. Here it sends the leave-team message through the
    /// WCGTeamMemberProtocol singleton, the only action this node takes besides entering.
    /// </summary>
    public override void onCannotEscBack()
    {
        WCGSingleton<WCGTeamMemberProtocol>.instance.sendLeaveTeamMsg();
    }
}
