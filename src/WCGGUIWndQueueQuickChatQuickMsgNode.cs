/// <summary>
/// Addition node on the main stage that shows the quick-chat quick-message panel on enter and hides
/// it on quit. It takes no data, can roll back, auto-removes, does not re-enter the last node and
/// is always enabled. Its parent is WCGGUIWndQueueMainNode.instance.
/// </summary>
public class WCGGUIWndQueueQuickChatQuickMsgNode : WCGUIQueueBaseNode
{

    public WCGGUIWndQueueQuickChatQuickMsgNode()
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {

    }

    //---------------------------------------
    public override bool IsCanRollBackQuit
    {
        get
        {
            return true;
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
            return false;
        }
    }

    public override bool isEnable
    {
        get
        {
            return true;
        }
    }

    public override void EnterNode()
    {
        WCGGGUIAddSceneQuickChat.instance.showQuickChatQuickMsg();
    }

    public override void QuitNode()
    {

        // Before hiding the panel, QuitNode sets the quick-chat window's message toggle to false,
        // so the toggle is reset every time this node is quit.
        WCGGGUIWndQuickChat.instance.setQuickChatMsgToggleState(false);
        WCGGGUIAddSceneQuickChat.instance.hideQuickChatQuickMsg();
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
