/*
 * Addition node with no stage and the GUILD_ICON_REPLACE UI view type that shows another user's
 * info in the chat scene, built from a ZALSALIO_026_001_RetOtherUser message. EnterNode passes the
 * stored message to showPlyaerInfo, and QuitNode calls hidePlayerInfo. The node can roll back,
 * auto-removes, does not re-enter the last node and is always enabled, and its parent is
 * WCGGUIWndQueueMainNode.instance.
 */
using ZALSALIO.p026_ChatOp;


public class WCGGUIWndQueueWorldChatPlayerInfoNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// Set only in the constructor, so each EnterNode on this node shows the same message again,
    /// and showing a different user needs a new node.
    /// </summary>
    private ZALSALIO_026_001_RetOtherUser _m_otherUserMsg;
    public WCGGUIWndQueueWorldChatPlayerInfoNode(ZALSALIO_026_001_RetOtherUser _msg)
        : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION, EWCGUIQueueUIViewType.GUILD_ICON_REPLACE)
    {
        _m_otherUserMsg = _msg;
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
        WCGGGUIAddSceneChat.instance.showPlyaerInfo(_m_otherUserMsg);
    }

    public override void QuitNode()
    {
        WCGGGUIAddSceneChat.instance.hidePlayerInfo();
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
