/// <summary>
/// Prepare-stage main node that enters the qualifying preparation stage in the confirming state
/// given at construction. From a delegate registered afterwards, it sends a match confirm info
/// request through sendMsgByLog. It is enabled only while the player's server state is CONFIRMING
/// or BATTLE. It cannot roll back, auto-removes and asks for the last node to be entered, and its
/// parent is WCGGUIWndQueueMainNode.instance.
/// </summary>
public class WCGGUIWndQueuePrepareQualifyingStage : WCGUIQueueBaseNode
{

    private EWCGComfirmingStateType _m_eState;

    public WCGGUIWndQueuePrepareQualifyingStage(EWCGComfirmingStateType _state)
        : base(EWCGUIQueueStageType.PREPARE, EWCGUIQueueNodeType.MAIN)
    {
        _m_eState = _state;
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
            return true;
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

            // Reads the player manager's current state once for each comparison. For example, a
            // server state of BATTLE gives true, and any state other than the two listed gives
            // false.
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState == EWCGUserState.CONFIRMING
                        || WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState == EWCGUserState.BATTLE;
        }
    }

    public override void EnterNode()
    {

        WCGGStagePrepareQualifying.instance.enterStage(_m_eState);
        // The confirm-info request is built and sent inside the delegate passed to
        // regInitDelegate, after enterStage has been called with the stored state, and not
        // directly in EnterNode.
        WCGGStagePrepareQualifying.instance.regInitDelegate(() =>
        {

            WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_020_ReqQueryMatchConfirmInfo());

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
}
