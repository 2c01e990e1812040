/// <summary>
/// Custom battle room lobby in the prepare stage. It shows the ready view of the main stage while
/// the player's team state is custom teaming.
/// </summary>
public class WCGGUIWndQueueCustomBattleReadyNode : WCGUIQueueBaseNode
{
    public WCGGUIWndQueueCustomBattleReadyNode()
        : base(EWCGUIQueueStageType.PREPARE, EWCGUIQueueNodeType.MAIN)
    {

    }

    //---------------------------------------
    public override bool IsCanRollBackQuit
    {
        get
        {
            // Back cannot leave the room view directly; onCannotEscBack handles that case.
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
            // Once the player has left the room, the next rollback of disabled nodes removes it.
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerTeamStateMachine.curState.state == EWCGUserTeamState.CUSTOM_TEAMING;
        }
    }

    public override void EnterNode()
    {
        WCGGStageMain.instance.enterStage();
        WCGGStageMain.instance.regInitDelegate(() =>
        {

            WCGGUISceneMain.instance.enterView(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_READY);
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

    public override void onCannotEscBack()
    {
        // When back is pressed here, the player leaves the room instead of the view closing.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo != null)
            WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendLeaveCustomBattleTeamMsg(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.SlotId);
    }
}
